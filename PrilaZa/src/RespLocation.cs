/*
 * RespLocation holds a results list, a status string and an error message, and each Result exposes
 * only formatted_address. The lowercase, underscored property names are used as they stand, so
 * renaming them changes the names any serializer maps. Location, Viewport and Bounds carry
 * latitude and longitude doubles. Viewport and Bounds each pair separate northeast and southwest
 * corner classes that have identical fields.
 */
using System;
using System.Collections.Generic;

namespace PrilaZa
{
    public class RespLocation
    {
        public List<Result> results { get; set; }
        public String status { get; set; }
        public string ErrMsg { get; set; }

        /// <summary>
        /// No initializer here, unlike the other responses, so results stays null until assigned.
        /// </summary>
        public RespLocation() { }
    }

    public class Result
    {
        public string formatted_address { get; set; }
    }

    public class AddressComponent
    {
        public string long_name { get; set; }
        public string short_name { get; set; }
        public List<string> types { get; set; }
    }

    public class Location
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Northeast
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Southwest
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Viewport
    {
        public Northeast northeast { get; set; }
        public Southwest southwest { get; set; }
    }

    public class Northeast2
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Southwest2
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Bounds
    {
        public Northeast2 northeast { get; set; }
        public Southwest2 southwest { get; set; }
    }
}
