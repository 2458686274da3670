/*
 * Data shapes for a list of broadcast notifications. RespNotificationList holds a status, an error
 * message, an optional timestamp and a list of Broadcast items; the outer class only nests these
 * types.
 */
using System;
using System.Collections.Generic;

namespace PrilaZa.Models
{
    public class BroadcastNotificationModel
    {
        public BroadcastNotificationModel()
        {
        }

        public class RespNotificationList
        {
            public int Status { get; set; }
            public string ErrMsg { get; set; }
            public DateTime ?ts { get; set; }
            public List<Broadcast> Data { get; set; }
        }
        
        public class Broadcast
        {
            public int Id { get; set; }
            public DateTime CreatedAt { get; set; }
            public string Title { get; set; }
            public string ContentType { get; set; }
            public string Content { get; set; }
            /// <summary>
            /// HasImage and Read are ints, not bools, and nothing here fixes their allowed values.
            /// </summary>
            public int HasImage { get; set; }
            public string Image { get; set; }
            /// <summary>
            /// Nullable, so a broadcast may have no image expiry.
            /// </summary>
            public DateTime? ImageExpires { get; set; }
            public int Read { get; set; }
            public string EventType { get; set; }
            public string EventCategory { get; set; }

        }
    }
}
