/*
 * Builds the request addresses from two bases. One is the central server, read once from the
 * environment with a fixed fallback. The other is the institution server that LiveData holds for
 * the chosen student. Each address is a property, so it is built again on every read.
 */
using System;

namespace LiveTrace.Data
{
	/// <summary>
	/// Addresses of the calls: WsUrls on the central server, WsClientUrls on the institution server
	/// of the chosen student.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Read once, when the class is first used. As a public static field it can still be
		/// reassigned, and every WsUrls address picks up the change on its next read.
		/// </summary>
		public static string ServerUrl = Environment.GetEnvironmentVariable("LIVETRACE_SERVER_URL") ?? "http://localhost:5080/";

		public static class WsUrls
		{
			public static string AUTH_PUBLIC => ServerUrl + "auth/public";
			public static string FETCH_APP_VERSION_INFO => ServerUrl + "app/version";
			public static string FETCH_REMOTE_INSTITUTION_INFO => ServerUrl + "institution/info";
			public static string INITIATE_SIGN_UP => ServerUrl + "signup/initiate";
			public static string APPROVE_SIGN_UP => ServerUrl + "signup/approve";
			public static string INITIATE_FORGOT_PASS => ServerUrl + "forgotpass/initiate";
			public static string APPROVE_FORGOT_PASS => ServerUrl + "forgotpass/approve";
			public static string INITIATE_VALIDATE_EXT_ACCESS => ServerUrl + "extaccess/initiate";
			public static string APPROVE_VALIDATE_EXT_ACCESS => ServerUrl + "extaccess/approve";
			public static string ADD_STUDENT_TO_PROFILE => ServerUrl + "extaccess/add";
			public static string FETCH_STUDENT_ACCESS => ServerUrl + "extaccess/list";
			public static string FETCH_PROFILE => ServerUrl + "profile";
		}

		public static class WsClientUrls
		{
			/// <summary>
			/// These read ServerUrlRemote at call time, so selectStudent must run before each
			/// institution call to point it at the right server.
			/// </summary>
			public static string FETCH_CORE_INFOS_CUSTOM => LiveData.getInstance().ServerUrlRemote + "coreinfos";
			public static string FETCH_CORE_DATA => LiveData.getInstance().ServerUrlRemote + "coredata";
			public static string FETCH_IN_MEM_DATA => LiveData.getInstance().ServerUrlRemote + "inmemory";
			public static string SYNC_ACTIVE_TRIPS => LiveData.getInstance().ServerUrlRemote + "trips/sync";
			public static string TEMP_AUTH_GENERIC => LiveData.getInstance().ServerUrlRemote + "auth/temp";
			public static string CREATE_AUTH_GENERIC => LiveData.getInstance().ServerUrlRemote + "auth/create";
		}
	}
}
