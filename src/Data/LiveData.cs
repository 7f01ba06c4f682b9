using System.Collections.Generic;
using LiveTrace.Models;

namespace LiveTrace.Data
{
	/// <summary>
	/// What the running app holds of the session: the signed-in account, its tokens, its students
	/// and the last server time.
	/// </summary>
	public class LiveData
	{
		static LiveData instance;

		public static LiveData getInstance()
		{
			if (instance == null) instance = new LiveData();
			return instance;
		}

		public Server Server { get; set; }
		public string User { get; set; }
		public string Pass { get; set; }
		public string TokenLiveTrace { get; set; }
		public string TokenRemote { get; set; }
		public string ServerUrlRemote { get; set; }
		public List<StudentAccess> StudentAccessList { get; set; } = new List<StudentAccess>();

		/// <summary>
		/// Points the institution calls at the student's server and token.
		/// </summary>
		public void selectStudent(StudentAccess studentAccess)
		{
			ServerUrlRemote = studentAccess.ServerUrl;
			TokenRemote = studentAccess.RemoteToken;
		}
	}
}
