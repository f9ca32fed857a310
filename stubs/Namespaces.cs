// Stand-in for the parts of the Windows Runtime (and of the .NET for Windows Store apps) that the app
// imports with `using` but never calls: empty namespaces, so that those lines compile.
namespace System.Windows { }
namespace Windows.ApplicationModel.Background { }
namespace Windows.ApplicationModel.Resources.Core { }
namespace Windows.Devices.Display { }
namespace Windows.Devices.Geolocation { }
namespace Windows.Devices.Power { }
namespace Windows.Foundation.Collections { }
namespace Windows.Foundation.Diagnostics { }
namespace Windows.Globalization { }
namespace Windows.Graphics.Imaging { }
namespace Windows.Phone.Devices.Notification { }
namespace Windows.Security.Cryptography.Certificates { }
namespace Windows.Storage.AccessCache { }
namespace Windows.Storage.Pickers { }
namespace Windows.System.Display { }
namespace Windows.System.Power { }
namespace Windows.System.Profile { }
namespace Windows.UI.ApplicationSettings { }
namespace Windows.UI.ViewManagement { }
namespace Windows.UI.Xaml.Media { }
namespace Windows.UI.Xaml.Media.Imaging { }
namespace Windows.UI.Xaml.Resources { }
