/*
 * Describes one payment date, either a single DATA or a DATA_OD to DATA_DO range. Each nullable
 * date has an ignored typed property and a string twin that XmlSerializer writes as an attribute
 * through CConvert. Nothing in this class stops all three from being set at once.
 */
using System;
using System.Xml.Serialization;
using GWOPConversion;

namespace GWOPObj
{
    /// <summary>
    /// Data zapłaty: jedna data (DATA) albo okres (DATA_OD - DATA_DO).
    /// </summary>
    [Serializable]
    public class CDataPozycja
    {
        private DateTime? m_dtData = null;

        private DateTime? m_dtDataOd = null;

        private DateTime? m_dtDataDo = null;

        [XmlIgnore]
        public DateTime? DATA
        {
            get { return m_dtData; }
            set { m_dtData = value; }
        }

        [XmlAttribute("DATA")]
        public string DATA_2_XML
        {
            // Only the date part is written, so a value with a time of day reads back at midnight.
            // Null becomes an empty string, which reads back as null.
            get { return CConvert.NullableDateToString(m_dtData); }
            set { m_dtData = CConvert.StringToNullableDate(value); }
        }

        [XmlIgnore]
        public DateTime? DATA_OD
        {
            get { return m_dtDataOd; }
            set { m_dtDataOd = value; }
        }

        [XmlAttribute("DATA_OD")]
        public string DATA_OD_2_XML
        {
            get { return CConvert.NullableDateToString(m_dtDataOd); }
            set { m_dtDataOd = CConvert.StringToNullableDate(value); }
        }

        [XmlIgnore]
        public DateTime? DATA_DO
        {
            get { return m_dtDataDo; }
            set { m_dtDataDo = value; }
        }

        [XmlAttribute("DATA_DO")]
        public string DATA_DO_2_XML
        {
            get { return CConvert.NullableDateToString(m_dtDataDo); }
            set { m_dtDataDo = CConvert.StringToNullableDate(value); }
        }
    }
}
