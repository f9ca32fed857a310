/*
 * Adds battery and power rows to the list: level, charge status and remaining time from the
 * default battery, then power-saving mode, then technology and capacity from the device database
 * record. Battery rows appear only when a battery object is returned, and database rows only when
 * the record and the relevant field exist. reportPage fills the list before handing off to the
 * base report.
 */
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

				addListItem("Level", percentFull.ToString() + " %", IID_BATT_LEVEL);

				string status;

				// A discharge time of TimeSpan.MaxValue means not discharging; 100 % then reads
				// Full, anything lower Charging.
				if (timeLeft.Equals (TimeSpan.MaxValue))
				{
					if (percentFull == 100) status = "Full";
					else
						status = "Charging";
				}
				else status = "Discharging";

				addListItem("Status", status, IID_BATT_STATUS);

				// Convert.ToUInt64 rounds TotalSeconds to whole seconds, e.g. 5400.6 becomes 5401.
				if (timeLeft.Equals(TimeSpan.MaxValue)) addListItem("Remaining Battery Time", "N/A", IID_BATT_REMTIME);
				else addListItem("Remaining Battery Time", SysInfo.FormatBatteryTime(Convert.ToUInt64(timeLeft.TotalSeconds)), IID_BATT_REMTIME);
			}

			// Added even when no battery is found.
			addListItem("Power Saving Mode", PowerManager.PowerSavingMode.ToString(), IID_BATT_PWRSAVE);

			DevDBInfo devDBInfo = SysInfo.getDevDBInfo();
			if (devDBInfo != null)
			{
				string batteryTech = SysInfo.decodeBatteryTech(devDBInfo.BatTech);
				if (batteryTech != null) addListItem("Technology", batteryTech, 0);

				if (devDBInfo.BatCap > 0) addListItem("Capacity", devDBInfo.BatCap + " mAh", 0);
			}
		}

		public async Task<string> reportPage(bool hidePrivate) {
			// Ensures the rows exist before the base class builds the report.
			await populatePage();

			return await base.reportPage(hidePrivate);
		}
    }
}
