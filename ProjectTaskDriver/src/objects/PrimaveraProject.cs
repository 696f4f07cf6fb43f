/*
 * Plain data holder with three settable string properties, each null until assigned.
 */
using System;

namespace ProjectTaskDriver.objects
{
    public class PrimaveraProject
    {
        public String ProjectName { get; set; }

        public String ProjectId { get; set; }

        public String ProjectShortName { get; set; }
    }
}
