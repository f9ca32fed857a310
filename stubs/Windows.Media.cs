// Stand-in for the Windows Runtime's camera API (Windows.Media.Capture, .Devices, .MediaProperties):
// a host describes each camera of the phone by its VideoDeviceController (stream resolutions, zoom,
// focus, flash, ... controls), registered under the camera's device id in MediaCapture.VideoDevices.
// What a host leaves unset is an unsupported control.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Media.Capture;
using Windows.Media.Devices;
using Windows.Media.MediaProperties;

namespace Windows.Media.Capture
{
    public enum StreamingCaptureMode { AudioAndVideo = 0, Audio = 1, Video = 2 }

    public enum PhotoCaptureSource { Auto = 0, VideoPreview = 1, Photo = 2 }

    public enum MediaStreamType { VideoPreview = 0, VideoRecord = 1, Audio = 2, Photo = 3 }

    public enum PowerlineFrequency { Disabled = 0, Frequency50Hz = 1, Frequency60Hz = 2 }

    public sealed class MediaCaptureInitializationSettings
    {
        public StreamingCaptureMode StreamingCaptureMode { get; set; }
        public PhotoCaptureSource PhotoCaptureSource { get; set; }
        public string AudioDeviceId { get; set; }
        public string VideoDeviceId { get; set; }
    }

    public sealed class MediaCapture : IDisposable
    {
        /// <summary>The phone's cameras: device id to the camera's controller.</summary>
        public static Dictionary<string, VideoDeviceController> VideoDevices { get; } = new Dictionary<string, VideoDeviceController>(StringComparer.OrdinalIgnoreCase);

        public VideoDeviceController VideoDeviceController { get; private set; }

        /// <summary>
        /// Only VideoDeviceId is read, and StreamingCaptureMode, PhotoCaptureSource and
        /// AudioDeviceId are ignored. An id not in VideoDevices, or a null one, throws at once from
        /// the dictionary. Windows instead opens the default camera when no id is given, and
        /// reports its failures through the returned task.
        /// </summary>
        public Task InitializeAsync(MediaCaptureInitializationSettings mediaCaptureInitializationSettings)
        {
            VideoDeviceController = VideoDevices[mediaCaptureInitializationSettings.VideoDeviceId];
            return Task.CompletedTask;
        }

        /// <summary>
        /// Disposing only drops the controller, and a later InitializeAsync on the same object
        /// works again. In Windows a disposed MediaCapture cannot be initialized again.
        /// </summary>
        public void Dispose()
        {
            VideoDeviceController = null;
        }
    }
}

namespace Windows.Media.MediaProperties
{
    public interface IMediaEncodingProperties { }

    public sealed class MediaRatio
    {
        public uint Numerator { get; set; }
        public uint Denominator { get; set; }
    }

    public sealed class VideoEncodingProperties : IMediaEncodingProperties
    {
        public uint Width { get; set; }
        public uint Height { get; set; }
        public MediaRatio FrameRate { get; set; } = new MediaRatio();
    }
}

namespace Windows.Media.Devices
{
    public enum FocusMode { Auto = 0, Single = 1, Continuous = 2, Manual = 3 }

    public enum ManualFocusDistance { Infinity = 0, Hyperfocal = 1, Nearest = 2 }

    public enum AutoFocusRange { FullRange = 0, Macro = 1, Normal = 2 }

    public enum CaptureSceneMode { Auto = 0, Manual = 1, Macro = 2, Portrait = 3, Sport = 4, Snow = 5, Night = 6, Beach = 7, Sunset = 8, Candlelight = 9, Landscape = 10, NightPortrait = 11, Backlit = 12 }

    public enum IsoSpeedPreset { Auto = 0, Iso50 = 1, Iso80 = 2, Iso100 = 3, Iso200 = 4, Iso400 = 5, Iso800 = 6, Iso1600 = 7, Iso3200 = 8, Iso6400 = 9, Iso12800 = 10, Iso25600 = 11 }

    public sealed class VideoDeviceController
    {
        public Dictionary<MediaStreamType, List<IMediaEncodingProperties>> MediaStreamProperties { get; } = new Dictionary<MediaStreamType, List<IMediaEncodingProperties>>();
        public ZoomControl ZoomControl { get; set; } = new ZoomControl();
        public FocusControl FocusControl { get; set; } = new FocusControl();
        public WhiteBalanceControl WhiteBalanceControl { get; set; } = new WhiteBalanceControl();
        public FlashControl FlashControl { get; set; } = new FlashControl();
        public TorchControl TorchControl { get; set; } = new TorchControl();
        public PhotoConfirmationControl PhotoConfirmationControl { get; set; } = new PhotoConfirmationControl();
        public SceneModeControl SceneModeControl { get; set; } = new SceneModeControl();
        public IsoSpeedControl IsoSpeedControl { get; set; } = new IsoSpeedControl();
        public ExposureControl ExposureControl { get; set; } = new ExposureControl();
        public RegionsOfInterestControl RegionsOfInterestControl { get; set; } = new RegionsOfInterestControl();

        /// <summary>Null: the camera cannot tell its power line frequency.</summary>
        public PowerlineFrequency? PowerlineFrequency { get; set; }

        public IReadOnlyList<IMediaEncodingProperties> GetAvailableMediaStreamProperties(MediaStreamType mediaStreamType)
        {
            List<IMediaEncodingProperties> available;
            return MediaStreamProperties.TryGetValue(mediaStreamType, out available) ? available.ToArray() : new IMediaEncodingProperties[0];
        }

        public bool TryGetPowerlineFrequency(out PowerlineFrequency value)
        {
            value = PowerlineFrequency.GetValueOrDefault();
            return PowerlineFrequency.HasValue;
        }
    }

    public sealed class ZoomControl { public bool Supported { get; set; } }

    public sealed class WhiteBalanceControl { public bool Supported { get; set; } }

    public sealed class TorchControl { public bool Supported { get; set; } }

    public sealed class PhotoConfirmationControl { public bool Supported { get; set; } }

    public sealed class RegionsOfInterestControl { public uint MaxRegions { get; set; } }

    public sealed class FlashControl
    {
        public bool Supported { get; set; }
        public bool RedEyeReductionSupported { get; set; }
    }

    public sealed class FocusControl
    {
        public bool Supported { get; set; }
        public bool WaitForFocusSupported { get; set; }
        public uint Min { get; set; }
        public uint Max { get; set; }
        public List<FocusMode> SupportedFocusModes { get; set; } = new List<FocusMode>();
        public List<ManualFocusDistance> SupportedFocusDistances { get; set; } = new List<ManualFocusDistance>();
        public List<AutoFocusRange> SupportedFocusRanges { get; set; } = new List<AutoFocusRange>();
    }

    public sealed class SceneModeControl
    {
        public List<CaptureSceneMode> SupportedModes { get; set; } = new List<CaptureSceneMode>();
    }

    public sealed class IsoSpeedControl
    {
        public bool Supported { get; set; }
        public List<IsoSpeedPreset> SupportedPresets { get; set; } = new List<IsoSpeedPreset>();
    }

    public sealed class ExposureControl
    {
        public bool Supported { get; set; }
        public TimeSpan Min { get; set; }
        public TimeSpan Max { get; set; }
    }
}
