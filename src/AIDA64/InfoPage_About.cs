using AIDA64.Data;
using System;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.Foundation;
using Windows.Graphics.Display;
using Windows.Storage;
using System.Collections.ObjectModel;

namespace AIDA64 {
	class InfoPage_About : InfoPage
	{
		public InfoPage_About(ObservableCollection<SampleDataItem> _MyItemList) : base(_MyItemList)
		{
		}
		
		/// <summary>
		/// Contains no await, so it completes synchronously when called.
		/// </summary>
		public async Task populatePage()
		{
			string productName = SysInfo.getOwnProductName();
			// The suffix is added to whatever name SysInfo returns, so a name X is shown as "X for
			// WP".
			productName += " for WP";
			addListItem(productName, "Version " + SysInfo.getOwnProductVersion(), IID_ABOUT_WEB);
			addListItem("Technical support", "Join the AIDA64 community.", IID_ABOUT_SUPPORT);
			addListItem("Try AIDA64 for Windows PC", "Hardware monitoring, 64-bit benchmarks, stress test, and more.", IID_ABOUT_WEB);
			addListItem("Submit report", "Send us your report to help us fix bugs and further improve AIDA64.", IID_ABOUT_REPORT);
			addListItem("Copyright", "© 2015-2016 RalteZo Ltd. All Rights Reserved.", IID_ABOUT_WEB);
		}

	}
}
