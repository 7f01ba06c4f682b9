using LiveTrace.Models;

namespace LiveTrace.Data
{
	/// <summary>
	/// The latest request of each flow that a one-time code confirms, kept for the code page.
	/// </summary>
	public class TempData
	{
		static TempData instance;

		public static TempData getInstance()
		{
			if (instance == null) instance = new TempData();
			return instance;
		}

		public SignUpReq LatestSignUpReq { get; set; }
		public ForgotPassReq LatestForgotPassReq { get; set; }
		public ValidateExtAccessReq LatestValidateExtAccessReq { get; set; }
	}
}
