using DalleTor.BimCore.Models.Parameters;

namespace DalleTor.BimCore.Models.NamingPartInfo
{
    /// <summary>
    /// One part of a name: the parameter whose value it shows.
    /// </summary>
    public class NamingPartParamInfo
    {
        public ParamInfo P { get; set; }
    }
}
