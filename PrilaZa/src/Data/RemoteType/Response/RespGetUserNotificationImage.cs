/*
 * Holds the image of a user notification and its expiry time in Data, which the constructor
 * creates empty.
 */
using System;

namespace PrilaZa.Data.RemoteType.Response
{
	public class RespGetUserNotificationImage : RespBase
	{
		public DataGetUserNotificationImage Data { get; set; }

		public RespGetUserNotificationImage()
		{
			this.Data = new DataGetUserNotificationImage();
		}

		public class DataGetUserNotificationImage
		{
			public string Image { get; set; }
			public DateTime ImageExpire { get; set; }
		}
	}
}
