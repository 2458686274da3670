/*
 * Data shapes for license management. RespLicensesList wraps a status, an error message, an
 * optional timestamp and a list of License entries. RegionLicense pairs an Id with a Label as
 * public fields, and LicenseListGroup is a License list with a group name.
 */
using System;
using System.Collections.Generic;

namespace PrilaZa.Models.Services
{
    public class ManagementLicenseItem
    {
        public ManagementLicenseItem()
        {
        }

        public class RespLicensesList
        {
            public int Status { get; set; }
            public string ErrMsg { get; set; }
            public DateTime ?ts { get; set; }
            public List<License> Data { get; set; }
        }

        public class License
        {
            public LicensesType Type { get; set; }
            public string State { get; set; }
            public string SEC { get; set; }
        }

        public class RegionLicense
        {
            public int Id;
            public string Label;
        }

        public class LicenseListGroup : List<ManagementLicenseItem.License>
        {
            public string NameGroup { get; private set; }

            /// <summary>
            /// The List base constructor copies the given licenses, so later changes to the source
            /// list don't show here, and a null list throws ArgumentNullException.
            /// </summary>
            public LicenseListGroup(string name, List<ManagementLicenseItem.License> licenses) : base(licenses)
            {
                NameGroup = name;
            }
        }
    }
}
