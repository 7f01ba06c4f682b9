/*
 * Student record assembled from the blocks in Models.cs: creator and updater, login flags, entity
 * bookkeeping, biographical data, generic fields and the owning institution. FromJson builds the
 * whole graph from one JSON object with Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    #region the main class
public partial class StudentModel
    {
		public static StudentModel FromJson(string json) => JsonConvert.DeserializeObject<StudentModel>(json, Converter.Settings);

		public StudentModel() { }
	    
	    [JsonProperty("updatedBy")]
        public UpdatedBy UpdatedBy { get; set; }

        [JsonProperty("createdBy")]
        public CreatedBy CreatedBy { get; set; }

        [JsonProperty("login")]
        public Login Login { get; set; }

        /// <summary>
        /// Null when absent, so check it before reading CoreUid.
        /// </summary>
        [JsonProperty("entity")]
        public Entity Entity { get; set; }

        [JsonProperty("bioData")]
        public BioData BioData { get; set; }

        [JsonProperty("generic")]
        public Generic Generic { get; set; }

        [JsonProperty("institution")]
        public Institution Institution { get; set; }
    }

    #endregion

}
