/*
 * Pairs a StudentModel with its ExtAccess block, under "studentModel" and "extAccess".
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class Student
    {
        [JsonProperty("studentModel")]
        public StudentModel StudentModel { get; set; }

        [JsonProperty("extAccess")]
        public ExtAccess ExtAccess { get; set; }
    }
}
