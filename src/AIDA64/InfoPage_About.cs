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
		
		public async Task populatePage()
		{
			string productName = SysInfo.getOwnProductName();
			productName += " for WP";
			addListItem(productName, "Version " + SysInfo.getOwnProductVersion(), 28);
			addListItem("Technical support", "Join the AIDA64 community.", 29);
			addListItem("Try AIDA64 for Windows PC", "Hardware monitoring, 64-bit benchmarks, stress test, and more.", 28);
			addListItem("Submit report", "Send us your report to help us fix bugs and further improve AIDA64.", 30);
			addListItem("Copyright", "© 2015-2016 RalteZo Ltd. All Rights Reserved.", 28);
		}

	}
}
