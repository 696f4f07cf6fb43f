// Stand-in for Microsoft Project's interop assembly (Microsoft.Office.Interop.MSProject): Microsoft
// Project is a host program that is not rebuilt here. The enumerations carry Project's documented
// values.
namespace Microsoft.Office.Interop.MSProject
{
    public enum PjAccrueAt
    {
        pjStart = 1,
        pjEnd = 2,
        pjProrated = 3
    }
}
