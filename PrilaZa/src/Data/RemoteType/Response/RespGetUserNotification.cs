/*
 * Models a user notification list: Data is a list, started empty, of notifications with an id,
 * creation time, title, typed content, an optional image with a nullable expiry, and an event type
 * and category.
 */
using System;
using System.Collections.Generic;

namespace PrilaZa.Data.RemoteType.Response
{
	public class RespGetUserNotification : RespBase
	{
		public List<DataGetUserNotification> Data { get; set; }

		public RespGetUserNotification()
		{
			this.Data = new List<DataGetUserNotification>();
		}

		public class DataGetUserNotification
		{
			public int Id { get; set; }
			public DateTime CreatedAt { get; set; }
			public string Title { get; set; }
			public string ContentType { get; set; }
			public string Content { get; set; }
			/// <summary>
			/// HasImage and Read are ints, not bools, so they are tested against numbers.
			/// </summary>
			public int HasImage { get; set; }
			public string Image { get; set; }
			public DateTime? ImageExpires { get; set; }
			public int Read { get; set; }
			public string EventType { get; set; }
			public string EventCategory { get; set; }
		}
	}
}
