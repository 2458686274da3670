/*
 * Loads broadcast notifications from the remote service in pages of at most 15 items. Each item
 * becomes a Broadcast with its times converted from UTC to the device's local zone and is appended
 * to the bound Broadcasts collection. lastId is the paging cursor: null fetches the first page,
 * and later requests pass lastId - 1. reloadPush lets one short page be appended after full pages,
 * then ignores further short pages until a refresh. Refresh and the pull-to-refresh command wrap
 * loading with IsRefreshing, while IsBusy prevents overlapping loads. Two further calls mark
 * notifications read from a given Id and fetch one notification's image, turning any failure into
 * false or null.
 */
using static PrilaZa.Models.BroadcastNotificationModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter;
using System.Windows.Input;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace PrilaZa.ViewModel.MasterDetail
{
    public class BroadcastNotificationViewModel : ViewModelBase
    {
        /// <summary>
        /// Bound to pull-to-refresh. It rebuilds the list from scratch unless a load is already
        /// running.
        /// </summary>
        public ICommand RefreshCommand { get; }

        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set { isRefreshing = value; OnPropertyChanged(nameof(IsRefreshing)); }
        }
        
        /// <summary>
        /// Id of the last item in Broadcasts after a load. It is null before the first load and
        /// after a refresh, which makes the next load fetch the first page.
        /// </summary>
        public int? lastId = null;

        /// <summary>
        /// When true, a page shorter than limitGetPush may be appended. It is cleared after such a
        /// page is handled, and set again by a full page or by RefreshCommand.
        /// </summary>
        bool reloadPush = true;
        /// <summary>
        /// Page size requested from the server. A reply with at least this many items is treated as
        /// a full page.
        /// </summary>
        const int limitGetPush = 15;
        /// <summary>
        /// Starts true so the refresh indicator shows while the constructor's first load runs.
        /// </summary>
        private bool isRefreshing = true;
        /// <summary>
        /// The same collection instance is kept and appended to. Assigning it back to Broadcasts
        /// only serves to raise PropertyChanged.
        /// </summary>
        ObservableCollection<Broadcast> broadcasts = new ObservableCollection<Broadcast>();
        public ObservableCollection<Broadcast> Broadcasts
        {
            get { return broadcasts; }
            set { broadcasts = value; OnPropertyChanged(nameof(Broadcasts)); }
        }

        public BroadcastNotificationViewModel()
        {
            // Starts the first load without awaiting it, so the constructor returns before any
            // data arrives.
            Refresh();
            RefreshCommand = new Command(async () => 
            {
                // If a load is already running, the pull gesture is ended by clearing IsRefreshing
                // instead of starting another load.
                if (IsBusy)
                {
                    IsRefreshing = false;
                    return;
                }
                // Clearing the list and resetting the cursor and reloadPush makes the next load
                // behave like the first one.
                Broadcasts.Clear();
                reloadPush = true;
                lastId = null;
                await Refresh();
            });
        }

        public async Task Refresh()
        {
            // IsRefreshing is cleared even when GetNotificationAsyn returns early on IsBusy,
            // because that method swallows its own exceptions.
            IsRefreshing = true;
            await GetNotificationAsyn();
            IsRefreshing = false;
        }

        public async Task GetNotificationAsyn()
        {
            try
            {
                // Guards against overlapping loads. Returning here leaves IsBusy as the running
                // load set it.
                if (IsBusy)
                    return;
                
                IsBusy = true;
                string os;
                // Platform name sent to the server: "android", "ios", or empty for any other
                // platform.
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        os = "android";
                        break;
                    case Device.iOS:
                        os = "ios";
                        break;
                    default:
                        os = "";
                        break;
                }


                PrilaZa.Data.RemoteType.Response.RespGetUserNotification res = null;
                

                if (lastId == null)
                {
                    // First page: no start Id and at most limitGetPush items.
                    res = await App.talmenexManager.GetNotificationBroad(os, null, null, null, 1, 1, limitGetPush);
                    // A null reply or a non-zero status leaves the list and cursor unchanged.
                    if (res != null && res.Status == 0)
                    {
                        RespNotificationList result = new RespNotificationList();
                        result.Status = res.Status;
                        result.ErrMsg = res.ErrMsg;
                        result.ts = res.ts;
                        result.Data = new List<Broadcast>();

                        for (var i = 0; i < res.Data.Count; i++)
                        {
                            Broadcast broadcast = new Broadcast();
                            var localZone = TimeZoneInfo.Local;
                            // CreatedAt arrives as UTC and is shifted to the local zone.
                            // ConvertTimeFromUtc throws if the value is marked as Kind Local,
                            // which ends the load through the catch and keeps the items added so
                            // far.
                            broadcast.CreatedAt = TimeZoneInfo.ConvertTimeFromUtc(res.Data[i].CreatedAt, localZone);
                            broadcast.Read = res.Data[i].Read;
                            broadcast.Id = res.Data[i].Id;
                            broadcast.EventCategory = res.Data[i].EventCategory;
                            broadcast.Content = res.Data[i].Content;
                            broadcast.EventType = res.Data[i].EventType;
                            broadcast.Title = res.Data[i].Title; ;
                            broadcast.Image = res.Data[i].Image;
                            broadcast.ContentType = res.Data[i].ContentType;
                            broadcast.HasImage = res.Data[i].HasImage;

                            // ImageExpires is optional. When it is null, the Broadcast keeps its
                            // default value.
                            if (res.Data[i].ImageExpires != null)
                            {
                                var d1 = TimeZoneInfo.ConvertTimeFromUtc((DateTime)res.Data[i].ImageExpires, TimeZoneInfo.Local);
                                broadcast.ImageExpires = d1;
                            }

                            broadcasts.Add(broadcast);
                        }
                        // lastId is read from the last element of the whole collection, so a reply
                        // with no items leaves it where it was.
                        if (broadcasts.Count > 0)
                        {
                            Broadcasts = broadcasts;
                            lastId = Broadcasts[Broadcasts.Count - 1].Id;
                        }

                    }
                }
                else
                {
                    // Later pages pass lastId - 1 as the start. For example, with a last loaded Id
                    // of 120 the request carries 119.
                    res = await App.talmenexManager.GetNotificationBroad(os, lastId - 1, null, null, 1, 1, limitGetPush);

                    if (res != null)
                    {
                        if (res.Status == 0)
                        {
                            RespNotificationList res1 = new RespNotificationList();
                            res1.Status = res.Status;
                            res1.ErrMsg = res.ErrMsg;
                            res1.ts = res.ts;
                            res1.Data = new List<Broadcast>();


                            // A full page, such as 15 of 15, is appended, and reloadPush stays
                            // true so the next short page is still accepted.
                            if (res.Data.Count >= limitGetPush)
                            {
                                reloadPush = true;
                                for (var i = 0; i < res.Data.Count; i++)
                                {
                                    Broadcast broadcast = new Broadcast();
                                    var localZone = TimeZoneInfo.Local;
                                    broadcast.CreatedAt = TimeZoneInfo.ConvertTimeFromUtc(res.Data[i].CreatedAt, localZone);
                                    broadcast.Read = res.Data[i].Read;
                                    broadcast.Id = res.Data[i].Id;
                                    broadcast.EventCategory = res.Data[i].EventCategory;
                                    broadcast.Content = res.Data[i].Content;
                                    broadcast.EventType = res.Data[i].EventType;
                                    broadcast.Title = res.Data[i].Title; ;
                                    broadcast.Image = res.Data[i].Image;
                                    broadcast.ContentType = res.Data[i].ContentType;
                                    broadcast.HasImage = res.Data[i].HasImage;

                                    if(res.Data[i].ImageExpires != null)
                                    {
                                        var d1 = TimeZoneInfo.ConvertTimeFromUtc((DateTime)res.Data[i].ImageExpires, TimeZoneInfo.Local);
                                        broadcast.ImageExpires = d1;
                                    }
                                         
                                    broadcasts.Add(broadcast);
                                }
                                if(broadcasts.Count > 0)
                                {
                                    Broadcasts = broadcasts;
                                    lastId = Broadcasts[Broadcasts.Count - 1].Id;
                                }
                            }
                            else
                            {
                                // A short page is appended only while reloadPush is true. For
                                // example, after pages of 15, 15 and then 6 items, the 6 are added
                                // and reloadPush becomes false, so later short replies are dropped
                                // until RefreshCommand resets it.
                                if (reloadPush)
                                {
                                    for (var i = 0; i < res.Data.Count; i++)
                                    {
                                        Broadcast broadcast = new Broadcast();
                                        var localZone = TimeZoneInfo.Local;
                                        broadcast.CreatedAt = TimeZoneInfo.ConvertTimeFromUtc(res.Data[i].CreatedAt, localZone);
                                        broadcast.Read = res.Data[i].Read;
                                        broadcast.Id = res.Data[i].Id;
                                        broadcast.EventCategory = res.Data[i].EventCategory;
                                        broadcast.Content = res.Data[i].Content;
                                        broadcast.EventType = res.Data[i].EventType;
                                        broadcast.Title = res.Data[i].Title;
                                        broadcast.Image = res.Data[i].Image;
                                        broadcast.ContentType = res.Data[i].ContentType;
                                        broadcast.HasImage = res.Data[i].HasImage;
                                        broadcast.HasImage = res.Data[i].HasImage;

                                        if (res.Data[i].ImageExpires != null)
                                        {
                                            var d1 = TimeZoneInfo.ConvertTimeFromUtc((DateTime)res.Data[i].ImageExpires, TimeZoneInfo.Local);
                                            broadcast.ImageExpires = d1;
                                        }

                                        broadcasts.Add(broadcast);
                                    }
                                    if (broadcasts.Count > 0)
                                    {
                                        Broadcasts = broadcasts;
                                        lastId = Broadcasts[Broadcasts.Count - 1].Id;
                                        // Cleared whenever the collection is non-empty after the
                                        // append, including when the short page itself had no
                                        // items.
                                        reloadPush = false;
                                    }
                                }
                            }
                            
                        }

                        
                    }
                }

                // Reset on success here; the catch below resets it when an exception is caught.
                IsBusy = false;
            }
            catch (Exception er)
            {
                // Any exception ends the load without a message after releasing IsBusy. The caller
                // receives no error.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Marks broadcasts as read on the server starting from startId. It returns true only for a
        /// non-null reply with status 0, and false for any other status, a null reply or an
        /// exception.
        /// </summary>
        public async Task<bool> SetNotificationAsyn(int startId)
        {
            try
            {
                string os;
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        os = "android";
                        break;
                    case Device.iOS:
                        os = "ios";
                        break;
                    default:
                        os = "";
                        break;
                }
                RespBase resp = await App.talmenexManager.SetReadNotificationBroad(os, startId, null, null, null);

                if (resp != null)
                {
                    if(resp.Status == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }       
                    
                }
                else
                {
                    return false;
                }
                
            }
            catch (Exception er)
            {
                return false;
            }
        }

        /// <summary>
        /// Fetches the image of one notification by Id. It returns the image string from the reply
        /// on status 0, and null on any other status, a null reply or an exception, so callers must
        /// handle null.
        /// </summary>
        public async Task<string> GetImageAsync(int id)
        {
            try
            {
                PrilaZa.Data.RemoteType.Response.RespGetUserNotificationImage resp = await App.talmenexManager.GetNotificationBroadImage(id);

                if (resp != null)
                {
                    if (resp.Status == 0)
                    {                        
                        return resp.Data.Image;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }

            }
            catch (Exception er)
            {
                return null;
            }
        }
    }
}
