using System;
using System.Collections.Generic;

namespace AIDA64.Common
{
    /// <summary>
    /// The page's view model: values by name.
    /// </summary>
    public class ObservableDictionary : Dictionary<string, object>
    {
    }
}
