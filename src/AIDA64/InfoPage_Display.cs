/*
 * Fills the display page with screen and GPU rows through the inherited addListItem. On phones it
 * scales the window's view-pixel bounds to physical pixels, replaces the reported DPI with fixed
 * values for certain handsets that SysInfo recognises, and derives the physical size, diagonal and
 * density from pixels and DPI. It then reads adapter details from D3DDetect, using the device
 * database to narrow two ambiguous GPU names. reportPage awaits populatePage before asking the
 * base class for the report, so the rows exist when it renders.
 */
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using AIDA64.Data;
using Windows.Networking.Connectivity;
using Windows.Networking;
using Windows.Graphics.Display;
using Windows.UI.Xaml;

namespace AIDA64
{
    class InfoPage_Display : InfoPage
    {
        public InfoPage_Display(ObservableCollection<SampleDataItem> _MyItemList)
            : base(_MyItemList)
        {
        }

        public async Task populatePage()
        {
            try
            {
                // The orientation row at the end reads disp outside the phone branch, so it is
                // added on every device type.
                DisplayInformation disp = DisplayInformation.GetForCurrentView();
                Windows.Foundation.Rect screenBounds = Window.Current.Bounds;

                if (SysInfo.isPhoneDevice() && disp != null)
                {
                    double rawPixelsPerViewPixel = disp.RawPixelsPerViewPixel;
                    // Window bounds are in view pixels, so multiplying by RawPixelsPerViewPixel
                    // gives physical pixels, e.g. 480 × 1.5 = 720.
                    int width = (int)Math.Round(screenBounds.Width * rawPixelsPerViewPixel);
                    int height = (int)Math.Round(screenBounds.Height * rawPixelsPerViewPixel);
                    float dpiX = disp.RawDpiX;
                    float dpiY = disp.RawDpiY;

                    // These checks run in sequence and a later match overwrites an earlier one, so
                    // each recognised model ends with one fixed DPI for both axes in place of the
                    // raw values.
                    if (SysInfo.isBLUWinHD() || SysInfo.isBLUWinHDLTE())
                    {
                        dpiX = dpiY = 293.72f;
                    }
                    if (SysInfo.isDexpIxionW5())
                    {
                        dpiX = dpiY = 293.72f;
                    }
                    if (SysInfo.isHighscreenWinJoy() || SysInfo.isHighscreenWinWin())
                    {
                        dpiX = dpiY = 233.24f;
                    }
                    if (SysInfo.isPrestigioMultiPhone8400Duo())
                    {
                        dpiX = dpiY = 233.24f;
                    }
                    if (SysInfo.isPrestigioMultiPhone8500Duo())
                    {
                        dpiX = dpiY = 293.72f;
                    }
                    if (SysInfo.isTrekStorWindowsPhone4_7HD())
                    {
                        dpiX = dpiY = 312.47f;
                    }
                    if (SysInfo.isXiaomiMi4())
                    {
                        dpiX = dpiY = 440.58f;
                    }
                    if (SysInfo.isXoloWinQ900S_1000())
                    {
                        // A zero DPI fails the positive checks below, so this model gets no size,
                        // diagonal, density or xdpi/ydpi rows.
                        dpiX = dpiY = 0f;
                    }

                    addListItem("Screen Resolution", width + " x " + height, 0, null);

                    DevDBInfo devDBInfo = SysInfo.getDevDBInfo();
                    if (devDBInfo != null)
                    {
                        string LCDTechType = SysInfo.decodeLCDType(devDBInfo.LCDTyp);
                        if (LCDTechType != null)
                        {
                            addListItem("Technology", LCDTechType, 0, null);
                        }
                    }

                    // All four values must be positive, which also guards the divisions by dpiX
                    // and dpiY.
                    if (width > 0 && height > 0 && dpiX > 0 && dpiY > 0)
                    {
                        // Despite their names, widthInches and heightInches hold millimetres:
                        // pixels / DPI gives inches, and × 25.4 gives mm. For 720 × 1280 at 320
                        // dpi that is 57.15 mm × 101.6 mm, and the diagonal is sqrt(57.15² +
                        // 101.6²) / 25.4 ≈ 4.59 inches.
                        float widthInches = width / dpiX * 25.4f;
                        float heightInches = height / dpiY * 25.4f;
                        double diagonalInches = Math.Sqrt(widthInches * widthInches + heightInches * heightInches) / 25.4f;

                        addListItem("Screen Size", Math.Round(widthInches) + " mm x " + Math.Round(heightInches) + " mm", 0, null);
                        if (diagonalInches > 0)
                        {
                            // Multiplying by 100, rounding, then dividing keeps two decimals, e.g.
                            // 4.5894 → 4.59.
                            addListItem("Screen Diagonal", (Math.Round(diagonalInches * 100) / 100) + " inches", 0, null);

                            // Density is the pixel diagonal over the inch diagonal. Continuing the
                            // example, sqrt(720² + 1280²) ≈ 1468.6 / 4.589 ≈ 320 dpi.
                            double pixelDensity = Math.Sqrt(width * width + height * height) / diagonalInches;

                            addListItem("Pixel Density", Math.Round(pixelDensity) + " dpi", 0, null);
                        }
                    }

                    // The raw DPI row is shown only when both axes, after any override, exceed 1.
                    if (dpiX > 1f && dpiY > 1f)
                    {
                        addListItem("xdpi / ydpi", dpiX + " / " + dpiY + " dpi", 0, null);
                    }
                }

                var detectD3d = new D3DDetect.DetectD3DInfo();

                if (detectD3d.DetectOK)
                {
                    string GPUModel = detectD3d.DeviceDesc;
                    // The uppercase copy is taken before any reassignment, so the second
                    // comparison still tests the detected name and the two branches never both
                    // apply.
                    string GPUModelUpper = GPUModel.ToUpper();

                    if (GPUModelUpper.Equals("QUALCOMM ADRENO 305"))
                    {
                        // The combined label is kept unless a device-database entry exists and
                        // mapSoCtoGPU returns a non-null name for its CPU type.
                        GPUModel = "Qualcomm Adreno 302/305";
                        DevDBInfo devDBInfo = SysInfo.getDevDBInfo();
                        if (devDBInfo != null)
                        {
                            string predGPU = SysInfo.mapSoCtoGPU(devDBInfo.CPUTyp);
                            if (predGPU != null)
                            {
                                GPUModel = predGPU;
                            }
                        }
                    }
                    if (GPUModelUpper.Equals("QUALCOMM ADRENO 430"))
                    {
                        GPUModel = "Qualcomm Adreno 418/430";
                        DevDBInfo devDBInfo = SysInfo.getDevDBInfo();
                        if (devDBInfo != null)
                        {
                            string predGPU = SysInfo.mapSoCtoGPU(devDBInfo.CPUTyp);
                            if (predGPU != null)
                            {
                                GPUModel = predGPU;
                            }
                        }
                    }

                    addListItem("GPU Model", GPUModel, 0, null);

                    string VendorName = null;
                    // Unlisted vendor IDs leave VendorName null, and only the hex ID is shown.
                    switch ((int)detectD3d.VendorID)
                    {
                        case 0x1002:
                        case 0x1022:
                            VendorName = "AMD";
                            break;
                        case 0x10de:
                            VendorName = "nVIDIA";
                            break;
                        case 0x1414:
                            VendorName = "Microsoft";
                            break;
                        case 0x15ad:
                            VendorName = "VMware";
                            break;
                        case 0x8086:
                            VendorName = "Intel";
                            break;
                        case 0x4d4f5451:
                            VendorName = "Qualcomm";
                            break;
                    }

                    // X4 gives uppercase hex padded to at least four digits, so 0x10de becomes
                    // "10DEh (nVIDIA)".
                    string VendorIDStr = String.Format("{0:X4}h", detectD3d.VendorID);
                    if (VendorName != null)
                    {
                        VendorIDStr = VendorIDStr + " (" + VendorName + ")";
                    }
                    addListItem("GPU Vendor ID", VendorIDStr, 0, null);
                    addListItem("GPU Device ID", String.Format("{0:X4}h", detectD3d.DeviceID), 0, null);
                    // Each memory row appears only when nonzero, and its value is divided by 1024
                    // × 1024 before FormatMB formats it.
                    if (detectD3d.DedicatedVidMem > 0)
                    {
                        addListItem("Dedicated Video Memory", SysInfo.FormatMB(detectD3d.DedicatedVidMem / (1024 * 1024)), 0, null);
                    }
                    if (detectD3d.DedicatedSysMem > 0)
                    {
                        addListItem("Dedicated System Memory", SysInfo.FormatMB(detectD3d.DedicatedSysMem / (1024 * 1024)), 0, null);
                    }
                    if (detectD3d.SharedSysMem > 0)
                    {
                        addListItem("Shared System Memory", SysInfo.FormatMB(detectD3d.SharedSysMem / (1024 * 1024)), 0, null);
                    }
                }

                addListItem("Default Orientation", disp.NativeOrientation.ToString(), 0, null);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task<string> reportPage(bool hidePrivate)
        {
            try
            {
                // populatePage adds the rows, so the base report must come afterwards to include
                // them; hidePrivate is passed through unchanged.
                await populatePage();
                return await base.reportPage(hidePrivate);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
