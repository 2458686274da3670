/*
 * RespGetUserInfo adds a Data object of DataGetUserInfo to RespBase, holding a user's identity,
 * contact, address, VAT and verification details. The constructor creates Data empty, so it is
 * non-null on a new instance.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using PrilaZa.Resx;

namespace PrilaZa
{
    public class RespGetUserInfo : RespBase
    {
        public DataGetUserInfo Data { get; set; }

        public RespGetUserInfo()
        {
            Data = new DataGetUserInfo();
        }
    }

    public class DataGetUserInfo
    {
        public int Id { get; set; }
        public string InstallerId { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Email { get; set; }
        public string Company { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string Province { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Vat { get; set; }
        public bool Verified { get; set; }
        /// <summary>
        /// Nullable, so a user without an avatar timestamp keeps null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? AvatarTimestamp { get; set; }
    }
}
