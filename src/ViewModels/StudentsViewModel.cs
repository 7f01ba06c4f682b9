/*
 * Fetches the account's students and publishes them through the Students property. A null result
 * leaves the previous list untouched, and an empty list also shows a status message.
 */
using System.Collections.Generic;
using LiveTrace.Models;

namespace LiveTrace.ViewModels
{
    public class StudentsViewModel : BaseViewModel
    {
        List<Student> students;

        public List<Student> Students { get => students; set => SetProperty(ref students, value); }

        public async void startServiceCall()
        {
            var found = await fetchStudents();
            if (found == null) return;
            Students = found;
            if (Students.Count == 0) showStatus("No student is linked to this account yet");
        }
    }
}
