/*
 * Holds two helpers: a string extension that drops everything up to and including the first
 * closing brace, and a pay-rate adapter. The adapter reads a pelnotec.CostRate into its own fields
 * and hands back a copy of itself, so each conversion gives a separate snapshot.
 */
using ProjectTaskDriver;
using System.Windows.Controls;
using System.Xml.XPath;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Web.Services;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.ServiceModel;
using System.Resources;
using System.Windows.Media.Animation;
using System.Xml.Schema;
using System.ServiceModel.Channels;
using Microsoft.Office.Interop.MSProject;
using System.Windows.Interop;
using Microsoft.Office.Project.Server.Library;
using Microsoft.Office.Project.Server.Library.DataFlowElements;
namespace ProjectTaskDriver
{
    public static class StringExtensions
    {
        /// <summary>
        /// Cuts after the first '}'. For "{12}abc" the brace is at index 3, so "abc" comes back. If
        /// there is no brace, or the brace is the last character (as in "{x}"), the input is
        /// returned unchanged.
        /// </summary>
        public static string raw(this string dataWithLineInfo)
        {
            if (dataWithLineInfo == null)
            {
                return null;
            }
            var closeBraceIndex = dataWithLineInfo.IndexOf('}');
            if (closeBraceIndex != -1 && closeBraceIndex != (dataWithLineInfo.Length - 1))
            {
                return dataWithLineInfo.Substring(closeBraceIndex + 1);
            }
            return dataWithLineInfo;
        }
    }

public class PELNOTECPayrate : SPACommon.IPayRate
{
	double standardRate;

	double overtimeRate;

	double costPerUse;

	/// <summary>
	/// MinValue is also what Convert stores when the source has no effective date.
	/// </summary>
	DateTime effectiveDate = System.DateTime.MinValue;

	public bool CanConvert(object o)
	{
		if (o is pelnotec.CostRate)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Callers should check CanConvert first. Missing rates become 0.0 and a missing date becomes
	/// MinValue. The fields of this instance are overwritten, then cloned.
	/// </summary>
	public SPACommon.IPayRate Convert(object o)
	{
		pelnotec.CostRate costRate = o as pelnotec.CostRate;
		standardRate = ((costRate.StandardRate == null) ? (0.0) : (costRate.StandardRate.Rate.Value));
		overtimeRate = ((costRate.OvertimeRate == null) ? (0.0) : (costRate.OvertimeRate.Rate.Value));
		costPerUse = ((costRate.CostPerUse == null) ? (0.0) : (costRate.CostPerUse.Value));
		effectiveDate = ((costRate.EffectiveDate == null) ? (System.DateTime.MinValue) : (costRate.EffectiveDate.Value));
		return (SPACommon.IPayRate)this.MemberwiseClone();
	}

	public double StandardRate => standardRate;

	public double OvertimeRate => overtimeRate;

	public DateTime EffectiveDate => effectiveDate;

	public double CostPerUse => costPerUse;
}
}
