using System;
using Project.Manager;

namespace Project
{

    public class CResult
    {

        #region EnumDefine
        public enum eResult { NG = 0, OK, NOTSET, ERROR };
        #endregion

        #region Member
        public sModelInfo ModelInfo;
        public string Message;
        /// <summary>
        /// Reset to NOTSET by Clear, distinct from NG and OK.
        /// </summary>
        public eResult Judg;
        public DateTime JobStart;
        public DateTime JobEnd;
        #endregion

        #region Get Set

        public TimeSpan JobTime
        {
            get
            {

                // Clear puts year 1982 in both timestamps as a not-set marker, so no start gives
                // zero, a start without an end gives time elapsed until now, and otherwise the
                // finished span.
                if (JobStart.Year == 1982) return new TimeSpan();
                else if (JobEnd.Year == 1982) return DateTime.Now - JobStart;
                else return JobEnd - JobStart;
            }

        }

        #endregion

        public CResult()
        {
            Clear();
        }

        public void Clear()
        {
            ModelInfo.Clear();
            Message = string.Empty;
            Judg = eResult.NOTSET;
            // Both timestamps get this marker date so JobTime reports zero until JobStart is
            // assigned.
            JobStart = DateTime.Parse("1982-11-23");
            JobEnd = JobStart;
        }
    }
}
