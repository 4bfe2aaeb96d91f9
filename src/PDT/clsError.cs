/*
 * Holds one logged problem (its source, a Warning or error level, a short summary, longer details
 * and the local time it was created) and renders it as a single comma-separated line through
 * ToString.
 */
using System;

namespace PDT
{
    public class clsError
    {
        private DateTime m_timeStamp;
        private enumSource m_source;
        private enumLevel m_level;
        private string m_summary;
        private string m_details;

        #region Properties
        public DateTime timeStamp{
            get { return m_timeStamp; }
            set { m_timeStamp = value; }
        }

        public enumSource source
        {
            get { return m_source; }
            set { m_source = value; }
        }

        public enumLevel level
        {
            get { return m_level; }
            set { m_level = value; }
        }

        public string summary
        {
            get { return m_summary; }
            set { m_summary = value; }
        }

        public string details
        {
            get { return m_details; }
            set { m_details = value; }
        }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// The defaults give a Warning from the Driver source with empty text, so an untouched
        /// instance prints as the time followed by "Warning, Driver, , ".
        /// </summary>
        public clsError()
        {
            source = enumSource.Driver;
            // DateTime.Now is local time, so entries recorded across a daylight-saving change do
            // not order correctly by clock value alone.
            timeStamp = DateTime.Now;
            level = enumLevel.Warning;
            summary = "";
            details = "";
        }

        /// <summary>
        /// The time is stamped here rather than passed in. Summary or Details may be null, because
        /// string concatenation in ToString treats null as empty text.
        /// </summary>
        public clsError(enumSource Source, enumLevel Level, string Summary, string Details)
        {
            source = Source;
            timeStamp = DateTime.Now;
            level = Level;
            summary = Summary;
            details = Details;
        }
        #endregion Constructor

        /// <summary>
        /// Every level other than Warning prints as "Error". Milliseconds are written as three
        /// digits, so 5 ms prints as ".005". Fields are joined by ", ", so commas inside summary or
        /// details make the line ambiguous to split.
        /// </summary>
        public override string ToString()
        {
            string strLevel = "";
            if (level == enumLevel.Warning)
            {
                strLevel = "Warning";
            }
            else
            {
                strLevel = "Error";
            }
            return timeStamp.ToString("HH:mm:ss") + "." + timeStamp.Millisecond.ToString("000") + ", " + strLevel + ", " + source.ToString() + ", " + summary + ", " + details;
        }
    }
}
