namespace LiveTrace.Models
{
	/// <summary>
	/// Holds the user's credential details.
	/// </summary>
	public class Credential
	{
		#region Constructor
		/// <summary>
		/// Parameterless constructor lets storage and serialisers create instances.
		/// </summary>
		public Credential()
		{
		}
		#endregion

		#region Attributes
		/// <summary>
		/// Saved login record; Pass is kept as the raw string it was given.
		/// </summary>
		public int Id { get; set; }
		public string User { get; set; }
		public string Pass { get; set; }
		#endregion
	}
}
