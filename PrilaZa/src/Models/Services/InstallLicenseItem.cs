/*
 * Response shape for a license install. RespLicensesList carries a status, an error message, an
 * optional timestamp and one LicenseResult, which holds SEC, an Installed flag and an ErrStatus
 * code.
 */
using System;

namespace PrilaZa.Models.Services
{
    public class InstallLicenseItem
    {
        public InstallLicenseItem()
        {
        }

        public class RespLicensesList
        {
            public int Status { get; set; }
            public string ErrMsg { get; set; }
            public DateTime? ts { get; set; }
            public LicenseResult Data { get; set; }
        }

        public class LicenseResult
        {
            public string SEC { get; set; }
            public bool Installed { get; set; }
            public int ErrStatus { get; set; }
        }

    }
}
