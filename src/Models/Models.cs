/*
 * Plain JSON-mapped building blocks, most of which StudentModel combines: who created and updated
 * a record, entity bookkeeping, a named item with a validity window, generic fields, login flags,
 * biographical contact data and the owning institution. Each property is bound to a camelCase key
 * by JsonProperty, and the classes hold values only.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
	/// <summary>
	/// A name and numeric id pair. UpdatedBy has the same shape but is a separate type, so one
	/// cannot be assigned to the other.
	/// </summary>
	public class CreatedBy
	{
		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("id")]
		public long Id { get; set; }
	}

	public class UpdatedBy
	{
		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("id")]
		public long Id { get; set; }
	}

	/// <summary>
	/// Its DateTimeOffset fields are non-nullable, so a missing key gives DateTimeOffset.MinValue
	/// and a JSON null makes deserialization throw.
	/// </summary>
	public class Entity
	{
		[JsonProperty("coreUid")]
		public long CoreUid { get; set; }

		[JsonProperty("modelMapVer")]
		public long ModelMapVer { get; set; }

		[JsonProperty("updatedOn")]
		public DateTimeOffset UpdatedOn { get; set; }

		[JsonProperty("type")]
		public string Type { get; set; }

		[JsonProperty("createdOn")]
		public DateTimeOffset CreatedOn { get; set; }
	}

	/// <summary>
	/// Named item with an active flag, a validity window from ValidFrom to ValidTo, and a ParentId.
	/// Nothing here checks that ValidFrom comes before ValidTo.
	/// </summary>
	public class Lov
	{
		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("id")]
		public long Id { get; set; }

		[JsonProperty("validFrom")]
		public DateTimeOffset ValidFrom { get; set; }

		[JsonProperty("isActive")]
		public bool IsActive { get; set; }

		/// <summary>
		/// A long, so a missing parentId key reads as 0.
		/// </summary>
		[JsonProperty("parentId")]
		public long ParentId { get; set; }

		[JsonProperty("validTo")]
		public DateTimeOffset ValidTo { get; set; }
	}

	public class Generic
	{
		[JsonProperty("standard")]
		public string Standard { get; set; }

		[JsonProperty("division")]
		public string Division { get; set; }

		/// <summary>
		/// Non-nullable, so a record without this key gets DateTimeOffset.MinValue.
		/// </summary>
		[JsonProperty("dateOfJoining")]
		public DateTimeOffset DateOfJoining { get; set; }

		[JsonProperty("registrationId")]
		public string RegistrationId { get; set; }

		[JsonProperty("rfId")]
		public string RfId { get; set; }
	}

	/// <summary>
	/// Four independent flags, each false when its key is absent from the JSON.
	/// </summary>
	public class Login
	{
		[JsonProperty("allowFatherLogin")]
		public bool AllowFatherLogin { get; set; }

		[JsonProperty("allowMotherLogin")]
		public bool AllowMotherLogin { get; set; }

		[JsonProperty("allowGuardianLogin")]
		public bool AllowGuardianLogin { get; set; }

		[JsonProperty("allowStudentLogin")]
		public bool AllowStudentLogin { get; set; }
	}

	public class BioData
	{
		[JsonProperty("fatherName")]
		public string FatherName { get; set; }

		[JsonProperty("address")]
		public string Address { get; set; }

		[JsonProperty("guardianMobile")]
		public string GuardianMobile { get; set; }

		[JsonProperty("mobile")]
		public string Mobile { get; set; }

		[JsonProperty("motherName")]
		public string MotherName { get; set; }

		[JsonProperty("motherMobile")]
		public string MotherMobile { get; set; }

		[JsonProperty("motherEmail")]
		public string MotherEmail { get; set; }

		[JsonProperty("sex")]
		public string Sex { get; set; }

		[JsonProperty("fatherEmail")]
		public string FatherEmail { get; set; }

		[JsonProperty("fatherMobile")]
		public string FatherMobile { get; set; }

		[JsonProperty("photoUrl")]
		public string PhotoUrl { get; set; }

		[JsonProperty("bloodGroup")]
		public string BloodGroup { get; set; }

		[JsonProperty("guardianName")]
		public string GuardianName { get; set; }

		[JsonProperty("guardianEmail")]
		public string GuardianEmail { get; set; }

		/// <summary>
		/// Kept as a raw string, unlike the DateTimeOffset dates elsewhere, so no date parsing
		/// happens on read.
		/// </summary>
		[JsonProperty("dob")]
		public string Dob { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("email")]
		public string Email { get; set; }
	}

	public class Institution
	{
		[JsonProperty("coreUid")]
		public long CoreUid { get; set; }
	}
}
