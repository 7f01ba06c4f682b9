/*
 * Empty partial class whose part here adds only a parameterless constructor.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class CoreDataModels
    {
		public CoreDataModels() { }
	}
}
