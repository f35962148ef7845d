using System;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Utility object used to pass the template and the file location
    /// </summary>
    [Serializable]
    public class MSWordTemplateLong
    {
        #region private fields
        /// <summary>
        /// The file location is kept apart from the template and takes no part in any equality,
        /// because the class defines none.
        /// </summary>
        private string m_tempLoc;
        /// <summary>
        /// The wrapper may hold a null template, and nothing here sets one.
        /// </summary>
        private MSWordTemplate m_template;
        #endregion

        #region public properties
        ///<summary>
        ///The actual template object this utility is wrapping
        ///</summary>
        public MSWordTemplate Template
        {
            get { return m_template; }
            set { m_template = value; }
        }
        ///<summary>
        ///The file name (physical location) of a MSWord Template file.
        ///</summary>
        public string TempLoc
        {
            get { return m_tempLoc; }
            set { m_tempLoc = value; }
        }
        #endregion
    }//end MSWordTemplateLong
}//end Common
