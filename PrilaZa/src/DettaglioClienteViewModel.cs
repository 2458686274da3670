/*
 * Backs the customer detail page for the customer held in Cliente. Its commands call the customer,
 * open a mail draft, take a photo that is saved locally and uploaded as the avatar, and load the
 * customer's devices into LstCentrali. The network commands share the same pattern: IsBusy guard,
 * one retry on status 999, success on 0, token-reset broadcast on 19, and other statuses or
 * exceptions shown as messages. A successful device load replaces LstCentrali's contents and
 * broadcasts the customer to subscribers of MessageAggiornaCentrali.
 */
using Acr.UserDialogs;
using PrilaZa.Helpers;
using PrilaZa.Resx;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace PrilaZa
{
    public class DettaglioClienteViewModel : ViewModel.ViewModelBase
    {
        public DettaglioClienteViewModel()
            : base()
        {
            Title = AppResources.ClientiTitleText;

			IsBusy = false;

			// ChiamaCommand and EmailCommand are built once in the constructor and exposed through
			// get-only ICommand properties.
			ChiamaCommand = new Command(async () =>
			{
				IsBusy = true;

				try
				{
                    // With neither number set, the command shows a notice and returns. The finally
                    // block still resets IsBusy.
                    if (string.IsNullOrWhiteSpace(Cliente.Mobile) && string.IsNullOrWhiteSpace(Cliente.Phone))
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText,
                                AppResources.TelefonoNonDisponibileText, AppResources.ContinuaText);
                        return;
                    }

                    // The mobile number is preferred. Phone is dialed only when Mobile is blank.
                    if (!string.IsNullOrWhiteSpace(Cliente.Mobile))
					{
						DependencyService.Get<IPhoneCall>().MakeQuickCall(Cliente.Mobile);
					}
					else
					{
                        DependencyService.Get<IPhoneCall>().MakeQuickCall(Cliente.Phone);
					}

				}
				catch (Exception)
				{
				}
				finally
				{
					IsBusy = false;
				}
            });

            // Unlike ChiamaCommand, this command does not touch IsBusy, so it can run while
            // another operation is busy.
            EmailCommand = new Command(async () =>
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(Cliente.Email))
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText,
                                AppResources.EmailNonDisponibileText, AppResources.ContinuaText);
                        return;
                    }

                    // The address is appended to "mailto:" as is. If the Uri constructor rejects
                    // the result, the exception is tracked and its message shown.
                    Xamarin.Forms.Device.OpenUri(new Uri(
                           string.Concat("mailto:", Cliente.Email)));
                }
                catch (Exception ex)
                {
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    await App.dialog.ShowMessage(AppResources.AttenzioneText,
                                                    ex.Message, AppResources.ContinuaText);
                }
            });
        }
      
        
        ObservableCollection<CentraleItem> lstCentrali = new ObservableCollection<CentraleItem>();
        /// <summary>
        /// LstCentrali's contents are normally replaced in place by the loader rather than by
        /// assigning a new collection.
        /// </summary>
        public ObservableCollection<CentraleItem> LstCentrali 
        {
            get { return lstCentrali;}
            set 
            {
                SetProperty(ref lstCentrali, value);
                OnPropertyChanged("LstCentrali");
            }
        }

        /// <summary>
        /// Cliente starts as an empty object, so the commands read its fields without a null check
        /// until a caller assigns a different value.
        /// </summary>
        DataGetCustomers cliente = new DataGetCustomers();
        public DataGetCustomers Cliente
		{
            get { return cliente; }
            set
            {
                cliente = value;
                OnPropertyChanged("Cliente");
            }
        }

        #region Command
        Command takePhotoCommand;
        public Command TakePhotoCommand
        {
            get
            {
                return takePhotoCommand ??
                    (takePhotoCommand = new Command(async () => await ExecuteTakePhotoCommand()));
            }
        }
        /// <summary>
        /// Posts the whole photo flow to the main thread and returns at once. The task the command
        /// awaits finishes before the photo is taken or uploaded.
        /// </summary>
        async Task ExecuteTakePhotoCommand()
        {
            Device.BeginInvokeOnMainThread(async () => 
            {
                try
                {
                    var photo = await MediaPicker.CapturePhotoAsync();
                    // A null result from capture returns before IsBusy is set, so cancelling the
                    // camera changes nothing.
                    if (photo == null)
                        return;
                    IsBusy = true;

                    // Files go to a Profiles folder under MyDocuments. File.Create below needs
                    // that folder to exist, and any failure lands in the catch.
                    var fileDir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Profiles");

                    ImageSource displayimage;
                    byte[] bytes = null;

                    using (var stream = await photo.OpenReadAsync())
                    {
                        using (var newStream = new System.IO.MemoryStream())
                        {
                            await stream.CopyToAsync(newStream);

                            // The factory builds a new MemoryStream over the captured bytes on
                            // each call, so the image source can be read more than once.
                            displayimage = ImageSource.FromStream(() => new System.IO.MemoryStream(newStream.ToArray()));

                            bytes = newStream.ToArray();
                            // Both file names use Cliente.Id.Value, which throws
                            // InvalidOperationException if Id is null. That exception is caught,
                            // tracked and shown.
                            string strFile = System.IO.Path.Combine(fileDir, Cliente.Id.Value.ToString() + "_full.jpg");
                            string strThum = System.IO.Path.Combine(fileDir, Cliente.Id.Value.ToString() + "_thumb.jpg");

                            // The full-size file and the thumbnail receive the same bytes. No
                            // resizing happens here.
                            var binWriter = new System.IO.BinaryWriter(System.IO.File.Create(strFile));
                            binWriter.Write(bytes);
                            binWriter.Flush();
                            binWriter.Close();

                            var binWriterThum = new System.IO.BinaryWriter(System.IO.File.Create(strThum));
                            binWriterThum.Write(bytes);
                            binWriterThum.Flush();
                            binWriterThum.Close();

                            Cliente.Image = displayimage;
                            Cliente.ImageHiRes = displayimage;

                            // Params uses a nested initializer, so CustomerId is set on the Params
                            // instance the ReqAvatar already holds rather than on a new object.
                            var req = new ReqAvatar()
                            {
                                Node = "",
                                Name = AppResources.CFBundleDisplayName,
                                ClientIP = "",
                                ClientId = Settings.ClientId,
                                Token = Settings.Token,
                                Method = "SetAvatar",
                                Params =
                                {
                                    CustomerId = Cliente.Id
                                }
                            };


                            // The upload is retried once on status 999. The same request and
                            // stream are passed both times.
                            var respAvatar = await App.talmenexManager.SendRequestSetAvatarString(req, newStream);
                            if (respAvatar.Status == 999)
                            {
                                respAvatar = await App.talmenexManager.SendRequestSetAvatarString(req, newStream);
                            }
                            // On success, the avatar record for this user is updated if one exists
                            // and created otherwise, stamped with the ts value from the response.
                            if (respAvatar.Status == 0)
                            {
                                AvatarInfo avatar = new AvatarInfo();
                                avatar.IdUser = Cliente.Id.Value;
                                avatar.IncrementDateTimeUtc = respAvatar.ts;

                                var _av = await App.db.GetAsyncAvatarByIdUser(Cliente.Id.Value);
                                if (_av != null)
                                {
                                    await App.db.UpdateAvatarAsync(avatar);
                                }
                                else
                                {
                                    await App.db.AddAvatarAsync(avatar);
                                }

                                // The delete button is shown only after the server has accepted
                                // the avatar and the local record is stored.
                                Cliente.ShowButtonElimina = true;
                            }
                            else if (respAvatar.Status == 19)
                            {
                                // Returning here still runs the using disposals and the finally
                                // block that clears IsBusy. The local files and the displayed
                                // image are already replaced at this point.
                                MessagingCenter.Send("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                                return;
                            }
                            else
                            {
                                await App.dialog.ShowMessage(AppResources.AttenzioneText,
                                                respAvatar.ErrMsg, AppResources.ContinuaText);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    await App.dialog.ShowMessage("Errore TakePhoto",
                                                    ex.Message, AppResources.ContinuaText);
                }
                finally
                {
                    IsBusy = false;
                }
            });
            return;
        }

        /// <summary>
        /// Requests the devices of _cli and maps each one to a CentraleItem. Blank text fields
        /// become placeholders, and the family, alarm, fault and maintenance summaries each get a
        /// color and message.
        /// </summary>
        async Task ExecuteloadCentraliUtenteCommand(DataGetCustomers _cli)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText,
                        AppResources.NoConnessioneText, AppResources.ContinuaText);
                return;
            }

            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                // A null Cliente is replaced with an empty object. The request itself uses _cli,
                // which the command passes from the cliente field as it is when the command runs.
                if (Cliente == null)
                {
                    Cliente = new DataGetCustomers();
                }

                var req = new ReqGenerico()
                {
                    Node = "",
                    Name = AppResources.CFBundleDisplayName,
                    ClientIP = "",
                    ClientId = Settings.ClientId,
                    Token = Settings.Token,
                    Method = "GetDevices",
                    Params = new Params
                    {
                        CustomerId = _cli.Id
                    }
                };

                var respCentrale = await App.talmenexManager.SendRequestGetDevices(req);
                if (respCentrale.Status == 999)
                {
                    respCentrale = await App.talmenexManager.SendRequestGetDevices(req);
                }
                // Items are built in a temporary list and copied over only on status 0, so a
                // failed request leaves the previous LstCentrali untouched.
                var lstTmp = new ObservableCollection<CentraleItem>();
                if (respCentrale.Status == 0)
                {
                    CentraleItem itm = null;
                    foreach (DataGetDevices _tmp in respCentrale.Data)                    
                    {
                        itm = new CentraleItem();
                        // Blank fields become a single space rather than null, so the
                        // concatenations below always have something to join.
                        itm.Name = (!string.IsNullOrWhiteSpace(_tmp.Name)) ? _tmp.Name : " ";
                        itm.IndirizzoCentrale = (!string.IsNullOrWhiteSpace(_tmp.Address)) ? _tmp.Address : " ";
                        itm.SerialeCentrale = (!string.IsNullOrWhiteSpace(_tmp.SerialNumber)) ? _tmp.SerialNumber: " ";
                        itm.ModelNumber = (!string.IsNullOrWhiteSpace(_tmp.ModelNumber)) ? _tmp.ModelNumber : " ";
                        itm.ModelFamily = (!string.IsNullOrWhiteSpace(_tmp.ModelFamily)) ? _tmp.ModelFamily : " ";

                        // Families PR, SL and SO get a resource prefix plus the model and serial.
                        // For example, family PR, model 10 and serial ABC gives "<Prime text> 10
                        // (ABC)". Any other family shows just the serial.
                        if(itm.ModelFamily == "PR")
                            itm.DescSerCentrale = AppResources.PrimeText + " " + itm.ModelNumber + " (" + itm.SerialeCentrale + ")";
                        else if (itm.ModelFamily == "SL")
                            itm.DescSerCentrale = AppResources.SmartLivingText + " " + itm.ModelNumber + " (" + itm.SerialeCentrale + ")";
                        else if (itm.ModelFamily == "SO")
                            itm.DescSerCentrale = AppResources.SolText + " " + itm.ModelNumber + " (" + itm.SerialeCentrale + ")";
                        else
                            itm.DescSerCentrale = itm.SerialeCentrale;

                        itm.CanBindUsers = (_tmp.CanBindUsers == 1) ? true : false;
                        itm.IdCentrale = _tmp.Id;
                        itm.NetworkStatus = _tmp.NetworkStatus;
                        itm.LastCommunicationDate = _tmp.LastCommunicationDate;
                        itm.FirmwareVersionMajor = _tmp.FirmwareVersionMajor;
                        itm.FirmwareVersionMinor = _tmp.FirmwareVersionMinor;
                        itm.MaintEventDescription = _tmp.MaintEventDescription;
                        itm.MessageInfo = AppResources.VersioneText + " " + _tmp.FirmwareVersionMajor + "." + _tmp.FirmwareVersionMinor;
                        itm.FillColorInfo = "#005DD9";

                        // Coordinates are copied only when both Lat and Lng are present.
                        // Otherwise, Lat and Lng keep their defaults.
                        if (_tmp.Lat != null)
                        {
                            if (_tmp.Lng != null)
                            {
                                itm.Lat = (float)_tmp.Lat;
                                itm.Lng = (float)_tmp.Lng;
                            }
                        }

                        // A null or empty AlarmedAreas gives a transparent color and the no-alarm
                        // text. Otherwise, the alarm color is set and the message is built from
                        // the list.
                        if (_tmp.AlarmedAreas == null || _tmp.AlarmedAreas.Count == 0)
                        {
                            itm.FillColorAllarme = "Transparent";
                            itm.MessageAllarme = AppResources.NoAllarmeText;
                        }
                        else
                        {
                            itm.FillColorAllarme = "#b4161b";
                            if (!string.IsNullOrWhiteSpace(_tmp.AlarmedAreas[0].Name))
                            {
                                // The message shows the first area's name plus the count of the
                                // other areas. For example, three areas named A, B and C give "A
                                // (2)". A blank first name gives " - " whatever the count.
                                var countTmp = _tmp.AlarmedAreas.Count - 1;
                                if (countTmp > 0)
                                {
                                    itm.MessageAllarme = _tmp.AlarmedAreas[0].Name +
                                    " (" + countTmp + ")";
                                }
                                else
                                {
                                    itm.MessageAllarme = _tmp.AlarmedAreas[0].Name;
                                }
                            }
                            else
                            {
                                itm.MessageAllarme = " - ";
                            }
                        }

                        if (_tmp.FaultList == null || _tmp.FaultList.Count == 0)
                        {
                            itm.FillColorGuasti = "Transparent";
                            itm.MessageGuasti = AppResources.NoGuastoText;
                        }
                        else
                        {
                            itm.FillColorGuasti = "#ffc136";
                            // Faults follow the same rule as alarms: the first entry plus the
                            // number of remaining entries, or " - " when the first entry is blank.
                            if (!string.IsNullOrWhiteSpace(_tmp.FaultList[0]))
                            {
                                var countTmp = _tmp.FaultList.Count - 1;
                                if (countTmp > 0)
                                {
                                    itm.MessageGuasti = _tmp.FaultList[0] +
                                    " (" + countTmp + ")";
                                }
                                else
                                {
                                    itm.MessageGuasti = _tmp.FaultList[0];
                                }
                            }
                            else
                            {
                                itm.MessageGuasti = " - ";
                            }
                        }
                        if (string.IsNullOrWhiteSpace(_tmp.MaintEventDescription))
                        {
                            itm.FillColorManutenzione = "Transparent";
                            itm.MessageManutenzione = AppResources.NoManutenzioneText;
                        }
                        else
                        {
                            itm.FillColorManutenzione = "#aec602";
                            itm.MessageManutenzione = _tmp.MaintEventDescription;
                        }

                        // Any NetworkStatus other than 4 sets CentraleScomparsa. A status of
                        // exactly 4 leaves it at its default.
                        if(_tmp.NetworkStatus != 4)
                        {
                            itm.CentraleScomparsa = true;
                        }

                        lstTmp.Add(itm);
                    }

                    // An empty device list still yields one placeholder row with IdCentrale -1 and
                    // serial "-", so the list is never empty after a successful load.
                    if (lstTmp.Count == 0)
                    {
                        itm = new CentraleItem();
                        itm.SerialeCentrale = "-";
                        itm.IdCentrale = -1;
                        lstTmp.Add(itm);
                    }
                    // Clearing and re-adding keeps the same collection instance, so anything bound
                    // to or holding LstCentrali sees the new rows.
                    this.LstCentrali.Clear();
                    foreach (var item in lstTmp)
                    {
                        this.LstCentrali.Add(item);
                    }

                    // The broadcast fires only after LstCentrali is filled, and it carries the
                    // current Cliente as its argument.
                    MessagingCenter.Send(this, "MessageAggiornaCentrali", Cliente);
                }
                else if (respCentrale.Status == 19)
                {
                    MessagingCenter.Send("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    return;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText,
                                    "GetDevices: " + respCentrale.ErrMsg, AppResources.ContinuaText);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                await App.dialog.ShowMessage("Errore GetDevices",
                                                ex.Message, AppResources.ContinuaText);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public Command LoadCentraliUtenteCommand
        {
            get
            {
                // Created lazily and cached. The lambda reads the cliente field at execution time,
                // so a customer assigned after creation is the one that gets loaded.
                return loadCentraliUtenteCommand ??
                    (loadCentraliUtenteCommand = new Command(async () => await ExecuteloadCentraliUtenteCommand(cliente)));
            }
        }
        #endregion

        Command loadCentraliUtenteCommand;

        public ICommand ChiamaCommand { get; private set; }

        public ICommand EmailCommand { get; private set; }
    }
}
