// Stand-in for the Project Server library (Microsoft.Office.Project.Server.Library), which is not
// served by any package registry: only the members that the providers call. The codes are the ones
// the server stand-in (stubs/ProjectServer) writes.
using System.Web.Services.Protocols;

namespace Microsoft.Office.Project.Server.Library
{
    public class Resource
    {
        /// <summary>
        /// The kind of a resource, as RES_TYPE holds it.
        /// </summary>
        public enum Type
        {
            Generic = 1,
            Work = 2,
            Material = 3,
            Cost = 4
        }
    }

    public class Task
    {
        /// <summary>
        /// The unit a duration or lag is shown in, by Project's duration format codes; the
        /// "Paper" and sub-minute formats have no counterpart in a project file.
        /// </summary>
        public enum DurationFormat
        {
            Minute = 3,
            EMinute_Retired = 4,
            Hour = 5,
            EHour = 6,
            Day = 7,
            EDay = 8,
            Week = 9,
            EWeek = 10,
            Month = 11,
            EMonth = 12,
            Percent = 19,
            PaperMinutes = 101,
            PaperHours = 102,
            PaperDays = 103,
            PaperWeeks = 104,
            PaperMonths = 105,
            PaperYears = 106,
            PaperMilliseconds = 107,
            PaperElapsedDays = 108,
            PaperElapsedHours = 109,
            PaperElapsedMonths = 110,
            PaperEstimatedDays = 111,
            ElapsedMilliseconds = 112,
            ElapsedSeconds = 113,
            ElapsedMinutes = 114
        }
    }

    /// <summary>
    /// The errors of a server's SOAP fault; the provider only asks for them and reads none.
    /// </summary>
    public class PSClientError
    {
        public PSClientError(SoapException exception)
        {
        }

        public void GetAllErrors()
        {
        }
    }
}
