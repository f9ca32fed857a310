using AIDA64.Data;
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Windows.Phone.Devices.Power;
using Windows.Phone.System.Power;

namespace AIDA64 {
	class InfoPage_Battery : InfoPage
	{
		public InfoPage_Battery(ObservableCollection<SampleDataItem> _MyItemList) : base(_MyItemList)
		{
		}

		public async Task populatePage()
		{
			Battery b = Battery.GetDefault();
			if (b != null)
			{
				int percentFull = b.RemainingChargePercent;
				TimeSpan timeLeft = b.RemainingDischargeTime;

				addListItem("Level", percentFull.ToString() + " %", 7);

				string status;

				if (timeLeft.Equals (TimeSpan.MaxValue))
				{
					if (percentFull == 100) status = "Full";
					else
						status = "Charging";
				}
				else status = "Discharging";

				addListItem("Status", status, 8);

				if (timeLeft.Equals(TimeSpan.MaxValue)) addListItem("Remaining Battery Time", "N/A", 9);
				else addListItem("Remaining Battery Time", SysInfo.FormatBatteryTime(Convert.ToUInt64(timeLeft.TotalSeconds)), 9);
			}

			addListItem("Power Saving Mode", PowerManager.PowerSavingMode.ToString(), 15);

			DevDBInfo devDBInfo = SysInfo.getDevDBInfo();
			if (devDBInfo != null)
			{
				string batteryTech = SysInfo.decodeBatteryTech(devDBInfo.BatTech);
				if (batteryTech != null) addListItem("Technology", batteryTech, 0);

				if (devDBInfo.BatCap > 0) addListItem("Capacity", devDBInfo.BatCap + " mAh", 0);
			}
		}

		public async Task<string> reportPage(bool hidePrivate) {
			await populatePage();

			return await base.reportPage(hidePrivate);
		}
    }
}
