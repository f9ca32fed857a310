/*
 * Adds processor rows from the CPUInfo that SysInfo loads asynchronously, skipping each field that
 * is null or not positive. reportPage fills the list first and then returns the base page's report
 * text.
 */
using AIDA64.Data;
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

namespace AIDA64 {
	class InfoPage_CPU : InfoPage
	{
		private CPULoadRuntime cpuLoadRuntime;

		// Processor architecture Constants
		private const int PROCESSOR_ARCHITECTURE_X86 = 0;
		private const int PROCESSOR_ARCHITECTURE_ARM = 5;
		private const int PROCESSOR_ARCHITECTURE_X64 = 9;

		public InfoPage_CPU(ObservableCollection<SampleDataItem> _MyItemList, CPULoadRuntime cpuLoadRuntime) : base(_MyItemList)
		{
			this.cpuLoadRuntime = cpuLoadRuntime;
		}

		public async Task populatePage()
		{
			CPUInfo cpuInfo = await SysInfo.getCPUInfo();
			// A null CPUInfo yields no rows at all; when both models are known, only the SoC model
			// is shown.
			if (cpuInfo != null)
			{
				// SoC / CPU Model
				if (cpuInfo.SoCModel != null) addListItem("SoC Model", cpuInfo.SoCModel, 0);
				else if (cpuInfo.CPUModel != null) addListItem("CPU Model", cpuInfo.CPUModel, 0);

				if (cpuInfo.CPUCodeName != null) addListItem("CPU Codename", cpuInfo.CPUCodeName, 0);

				// Core Architecture
				if (cpuInfo.CoreArch != null) addListItem("Core Architecture", cpuInfo.CoreArch, 0);

				// Manufacturing Process
				if (cpuInfo.ManufProcess > 0) addListItem("Manufacturing Process", cpuInfo.ManufProcess + " nm", 0);

				// Instruction Set
				if (cpuInfo.InstrSet != null) addListItem("Instruction Set", cpuInfo.InstrSet, 0);

				// CPU Revision
				if (cpuInfo.CPURev != null) addListItem("CPU Revision", cpuInfo.CPURev, 0);

				// Logical CPUs
				if (cpuInfo.LogicalCPUs > 0)
                {
                    // The same count is labelled by architecture: x86 shows logical processors,
                    // every other architecture shows cores.
                    if (cpuInfo.isX86) addListItem("Logical Processors", cpuInfo.LogicalCPUs.ToString(), 0);
                    else addListItem("CPU Cores", cpuInfo.LogicalCPUs.ToString(), 0);
                }

				// CPU Clock
				if (cpuInfo.CPUClk > 0)
				{
					string r = cpuInfo.CPUClk.ToString();
					// A second clock is appended when present, e.g. 2200 and 1800 give "2200 /
					// 1800 MHz".
					if (cpuInfo.CPUClk2 > 0) r = r + " / " + cpuInfo.CPUClk2;
					addListItem("CPU Clock", r + " MHz", 0);
				}
			}
		}

		public async Task<string> reportPage(bool hidePrivate)
		{
			// Populating first ensures the base report includes the CPU rows.
			await populatePage();

			return await base.reportPage(hidePrivate);
		}
    }
}
