using System;

namespace OMErrorHelper
{
    /// <summary>
    /// Błąd lub ostrzeżenie walidacji wskazujące kontrolkę formularza.
    /// </summary>
    public class CError
    {
        private string m_strControlName = "";

        private string m_strErrorDescriptionForCTRL = "";

        private string m_strErrorDecription = "";

        /// <summary>
        /// Together with ControlName, this says which form's control shows the error. It stays null
        /// when the parameterless constructor is used.
        /// </summary>
        private Type m_objTypeForm;

        /// <summary>
        /// Leaves the three strings empty and TypeForm null until the properties are set.
        /// </summary>
        public CError()
        {
        }

        /// <summary>
        /// Stores the arguments as given. A null passed here replaces the empty-string defaults.
        /// </summary>
        public CError(string controlName, string errorDescriptionForCtrl, string errorDecription, Type typeForm)
        {
            m_strControlName = controlName;
            m_strErrorDescriptionForCTRL = errorDescriptionForCtrl;
            m_strErrorDecription = errorDecription;
            m_objTypeForm = typeForm;
        }

        /// <summary>
        /// Nazwa kontrolki, przy której pokazywany jest błąd.
        /// </summary>
        public string ControlName
        {
            get { return m_strControlName; }
            set { m_strControlName = value; }
        }

        /// <summary>
        /// Opis pokazywany przy kontrolce.
        /// </summary>
        public string ErrorDescriptionForCTRL
        {
            get { return m_strErrorDescriptionForCTRL; }
            set { m_strErrorDescriptionForCTRL = value; }
        }

        /// <summary>
        /// Opis pokazywany na liście błędów.
        /// </summary>
        public string ErrorDecription
        {
            get { return m_strErrorDecription; }
            set { m_strErrorDecription = value; }
        }

        /// <summary>
        /// Typ formularza, na którym leży kontrolka.
        /// </summary>
        public Type TypeForm
        {
            get { return m_objTypeForm; }
            set { m_objTypeForm = value; }
        }
    }
}
