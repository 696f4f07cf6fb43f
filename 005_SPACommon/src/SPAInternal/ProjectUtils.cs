using System;
using System.Globalization;
using Microsoft.Office.Interop.MSProject;

namespace SPAInternal
{
    /// <summary>
    /// Works Microsoft Project through its object model, and reads the values it hands back.
    /// </summary>
    public static class ProjectUtils
    {
        /// <summary>
        /// Opens the file in the application; false when it cannot be opened.
        /// </summary>
        public static bool TryOpenFile(Application application, string fileName, bool readOnly)
        {
            try
            {
                return application.FileOpenEx(fileName, readOnly);
            }
            catch (Exception ex)
            {
                Globals.Log.WriteLogLine(LogType.Error, "Could not open " + fileName + ": " + ex.ToFormattedExceptionString());
                return false;
            }
        }

        public static PjCalculation GetCalculationSetting(Application application)
        {
            return application.Calculation;
        }

        public static bool GetResourceAutoLevelCalculationSetting(Application application)
        {
            return application.AutoLevel;
        }

        public static void ToggleAutoCalculation(Application application, bool automatic)
        {
            application.Calculation = automatic ? PjCalculation.pjAutomatic : PjCalculation.pjManual;
        }

        public static void ToggleResourceAutoLevelCalculationSetting(Application application, bool autoLevel)
        {
            application.AutoLevel = autoLevel;
        }

        public static void ForceCalculation(Application application)
        {
            application.CalculateAll();
        }

        /// <summary>
        /// A number as Project hands it back; 0 for "NA", an empty value or text that is no
        /// number.
        /// </summary>
        public static double ParseProjectDouble(object value)
        {
            double result;
            if (value == null || !double.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), NumberStyles.Any, CultureInfo.CurrentCulture, out result))
            {
                return 0;
            }

            return result;
        }
    }
}
