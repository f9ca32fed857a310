/*
 * Builds a description of the processor from three sources: the native system info for core count
 * and instruction set, the device database entry for SoC details and clocks, and the caller's
 * packed revision value or ARM part number. Database values take precedence. The x86 and ARM
 * lookups only fill CoreArch, ManufProcess and the clock where the database left them unset.
 * SensorRuntime and CPULoadRuntime are plain holders of sensor objects with their state flags, and
 * of previous CPU time readings.
 */
using AIDA64.Data;
using System;
using Windows.ApplicationModel.Resources.Core;
using Windows.Globalization;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.Devices.Power;
using Windows.Devices.Sensors;
using Windows.Security.Cryptography.Certificates;
using Windows.Storage;
using Windows.System;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml;
using Windows.Foundation.Diagnostics;

namespace AIDA64
{
    // x86 CPU Info
    internal class x86CPUInfo
    {
        // CPU Name String
        public String CPUNameStr;

        // CPU Manufacturer ID
        public Int32 CPUManufID;

        // CPU Device ID (fam/mod/step)
        public String DevID;
    }

    internal class CPUInfo
    {
        // CPU AIDA Name
        public String CPUModel;

        // SoC Model Name
        public String SoCModel;

        // CPU Core Lin Name
        public String CoreArch;

        // Manufacturing Process (nm)
        public Int32 ManufProcess;

        // Instruction sets
        public String InstrSet;

        public bool isX86;
        public bool isARM;

        public String CPURev;
        public Int32 CPUIDRev;

        public Int32 ARMPart;

        /// <summary>
        /// int.MinValue marks that no manufacturer was decoded; it stays that way unless the CPU is
        /// x86 and rev is non-zero.
        /// </summary>
        public Int32 CPUManufID = int.MinValue;
        public Int32 LogicalCPUs;
        public Int32 CPUClk;
        public Int32 CPUClk2;
        public String CPUCodeName;        

        // name: registry CPU name; proc: CPU clock (MHz); rev: x86 manufacturer (bits 31..28) and CPUID (bits 27..0); armPart: ARM part number
        public CPUInfo(String name, Int32 proc, Int32 rev, Int32 armPart)
        {
            SYSTEM_INFO sysInfo = new SYSTEM_INFO();
            // GetNativeSystemInfo reports the machine's own architecture rather than the one an
            // emulated process sees, and the instruction set switch below relies on that.
            SysInfo.GetNativeSystemInfo(ref sysInfo);

            isX86 = SysInfo.isX86CPU();
            isARM = SysInfo.isARMCPU();
            ARMPart = armPart;
            LogicalCPUs = (Int32)sysInfo.dwNumberOfProcessors;
            // An empty name leaves CPUModel null rather than storing an empty string.
            if (name.Length > 0) CPUModel = name;

            // Only architectures 0, 5, 9 and 12 are mapped; any other value leaves InstrSet null.
            switch (sysInfo.wProcessorArchitecture)
            {
                case 0: InstrSet = "x86"; break;
                case 5: InstrSet = "ARMv7"; break;
                case 9: InstrSet = "x86, x86-64"; break;
                case 12: InstrSet = "ARMv8"; break;
            }

            DevDBInfo devDBInfo = SysInfo.getDevDBInfo();
            // Without a database entry, CoreArch and SoCModel stay null and ManufProcess and both
            // clocks stay 0, so the fallbacks below supply what they can.
            if (devDBInfo != null)
            {
                SoCModel = SysInfo.decodeSoCModel_Str(devDBInfo.CPUTyp);
                ManufProcess = SysInfo.getSoCProcess(devDBInfo.CPUTyp);
                CoreArch = SysInfo.getSoCCoreArch(devDBInfo.CPUTyp);
                CPUClk = devDBInfo.CPUClk;
                CPUClk2 = devDBInfo.CPUClk2;
            }

            if (isX86)
            {
                if (rev != 0)
                {
                    // Example: rev 0x100306C3 gives manufacturer 1 from the top four bits and
                    // CPUID 0x00306C3, shown as "306C3h"; the 0xf mask also drops the sign bits
                    // that the arithmetic shift copies in when rev is negative.
                    CPUManufID = (rev >> 28) & 0xf;
                    CPUIDRev = rev & 0xfffffff;
                    CPURev = String.Format("{0:X}h", CPUIDRev);
                    CPUCodeName = SysInfo.getx86CPUCodeName(CPUManufID, CPUIDRev);
                    if (CoreArch == null) CoreArch = SysInfo.getx86CPUCoreArch(CPUManufID, CPUIDRev);
                    if (ManufProcess == 0) ManufProcess = SysInfo.getx86CPUProcess(CPUManufID, CPUIDRev);
                }
            }
            else
            {
                if (CoreArch == null) CoreArch = SysInfo.decodeARMPart(armPart);
            }
            // A clock from the database wins; proc is used only when that clock is 0.
            if (CPUClk == 0) CPUClk = proc;
        }
    }

    
    internal class SensorRuntime
    {
        public Accelerometer acceleroMeter;
        public Compass compass;
        public Gyrometer gyroMeter;
        public Inclinometer inclinoMeter;
        public LightSensor lightSensor;
        public Magnetometer magnetoMeter;
        public OrientationSensor orientSensor;

        /// <summary>
        /// Each sensor type has a pair of flags, Initialized and RCERegistered, including sensor
        /// types that have no object field in this class.
        /// </summary>
        public bool acceleroMeter_Initialized;
        public bool acceleroMeter_RCERegistered;
        public bool activSensor_Initialized;
        public bool activSensor_RCERegistered;
        public bool altiMeter_Initialized;
        public bool altiMeter_RCERegistered;
        public bool baroMeter_Initialized;
        public bool baroMeter_RCERegistered;
        public bool compass_Initialized;
        public bool compass_RCERegistered;
        public bool gyroMeter_Initialized;
        public bool gyroMeter_RCERegistered;
        public bool inclinoMeter_Initialized;
        public bool inclinoMeter_RCERegistered;
        public bool lightSensor_Initialized;
        public bool lightSensor_RCERegistered;
        public bool magnetoMeter_Initialized;
        public bool magnetoMeter_RCERegistered;
        public bool orientSensor_Initialized;
        public bool orientSensor_RCERegistered;
        public bool pedoMeter_Initialized;
        public bool pedoMeter_RCERegistered;
        public bool proxSensor_Initialized;
        public bool proxSensor_RCERegistered;


    }

    internal class CPULoadRuntime
    {
        /// <summary>
        /// Double.MinValue stands for no reading stored yet.
        /// </summary>
        public Double lastIdleTime = Double.MinValue;
        public Double lastKernelTime = Double.MinValue;
        public Double lastUserTime = Double.MinValue;
    }

}
