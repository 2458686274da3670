/*
 * Holds the state of the SIM contract acceptance screen: three condition check boxes with their
 * own enabled flags, the accept button's enabled flag, the SIM's ICCID, and the Read and
 * UpdateContract flags. Each property raises a change notification on every set. SetContractState
 * sends the acceptance for the current ICCID to the remote service. SetEnabledCheck ticks and
 * locks the check boxes when UpdateContract is false.
 */
using PrilaZa.Data.RemoteType.Response;
using PrilaZa.Resx;
using PrilaZa.Views;
using PrilaZa.Views.MasterDetail.Services;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.ViewModel.MasterDetail.Services
{
    class ContractSimViewModel : ViewModelBase
    {
		bool chkEnabledOne = true;
		bool chkEnabledTwo = true;
		bool chkEnabledThree = true;

		bool chkConditionOne = false;
		bool chkConditionTwo = false;
		bool chkConditionThree = false;

		bool enabledButtonAccept = false;

		string iccid;

		bool read = false;

		bool updateContract = false;

		public ContractSimViewModel()
			: base()
		{
			Title = AppResources.SimButton;
			// The accept button starts disabled.
			EnabledButtonAccept = false;
		}

		public bool IsCheckOne
		{
			get { return chkConditionOne; }
			set
			{
				chkConditionOne = value;
				OnPropertyChanged(nameof(IsCheckOne));
			}
		}

		public bool IsCheckTwo
		{
			get { return chkConditionTwo; }
			set
			{
				chkConditionTwo = value;
				OnPropertyChanged(nameof(IsCheckTwo));
			}
		}

		public bool IsCheckThree
		{
			get { return chkConditionThree; }
			set
			{
				chkConditionThree = value;
				OnPropertyChanged(nameof(IsCheckThree));
			}
		}

		public bool IsEnabledOne
		{
			get { return chkEnabledOne; }
			set
			{
				chkEnabledOne = value;
				OnPropertyChanged(nameof(IsEnabledOne));
			}
		}

		public bool IsEnabledTwo
		{
			get { return chkEnabledTwo; }
			set
			{
				chkEnabledTwo = value;
				OnPropertyChanged(nameof(IsEnabledTwo));
			}
		}

		public bool IsEnabledThree
		{
			get { return chkEnabledThree; }
			set
			{
				chkEnabledThree = value;
				OnPropertyChanged(nameof(IsEnabledThree));
			}
		}	


		public bool EnabledButtonAccept
		{
			get { return enabledButtonAccept; }
			set
			{
				enabledButtonAccept = value;
				OnPropertyChanged(nameof(EnabledButtonAccept));
			}
		}

		public string Iccid
		{
			get { return iccid; }
			set
			{
				iccid = value;
				OnPropertyChanged(nameof(Iccid));
			}
		}

		public bool Read
		{
			get { return read; }
			set
			{
				read = value;
				OnPropertyChanged(nameof(Read));
			}
		}

		public bool UpdateContract
		{
			get { return updateContract; }
			set
			{
				updateContract = value;
				OnPropertyChanged(nameof(UpdateContract));
			}
		}

		/// <summary>
		/// Sends the backing iccid field, so Iccid must be set first. An exception does not
		/// propagate; it becomes a RespBase with Status -1, the exception message and the current
		/// local time.
		/// </summary>
		public async Task<RespBase> SetContractState()
		{
			try
			{
				RespBase res = await App.talmenexManager.SendSimAcceptContract(iccid);

				return res;
			}
			catch (Exception er)
			{
				return new RespBase()
				{ Data = null, ErrMsg = er.Message, Status = -1, ts = DateTime.Now };
			}
		}

		/// <summary>
		/// With UpdateContract false, all three conditions become checked and disabled; with it
		/// true, nothing changes. The method has no await, so it completes synchronously.
		/// </summary>
		public async Task SetEnabledCheck()
		{
			if(!UpdateContract)
            {
				IsCheckOne = true;
				IsCheckTwo = true;
				IsCheckThree = true;
				IsEnabledOne = false;
				IsEnabledTwo = false;
				IsEnabledThree = false;
			}
        }
	}
}
