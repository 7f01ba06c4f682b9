/*
 * Plain holder for a single Header, with no JSON key attributes.
 */
namespace LiveTrace.Models
{
	public class BaseReq
	{
		public BaseReq()
		{

		}
		public Header Header { get; set; }
	}
}
