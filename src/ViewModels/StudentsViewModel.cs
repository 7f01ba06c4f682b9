using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LiveTrace.Data;
using LiveTrace.Models;

namespace LiveTrace.ViewModels
{
    public class StudentsViewModel : BaseViewModel
    {
        List<Student> students;

        public List<Student> Students { get => students; set => SetProperty(ref students, value); }

        public async void startServiceCall()
        {
            var resp = await call(authManager.FetchEntityAccess(new FetchExtEntityAccessReq
            {
                Header = Header.getDefault(true),
                Request = new FetchExtEntityAccessReq.FetchExtEntityAccessReqBody { User = LiveData.getInstance().User }
            }));
            if (!isSuccess(resp?.Status)) return;
            Students = toStudents(resp);
            if (Students.Count == 0) showStatus("No student is linked to this account yet");
        }

        /// <summary>
        /// Each access with the student's model, sent as Base64 JSON.
        /// </summary>
        internal static List<Student> toStudents(FetchExtEntityAccessResp resp)
        {
            return (resp.Response?.ExtAccessList ?? new List<ExtAccess>()).Select(extAccess => new Student
            {
                ExtAccess = extAccess,
                StudentModel = StudentModel.FromJson(Encoding.UTF8.GetString(Convert.FromBase64String(extAccess.ExtEntityAccessData.ModelJsonBase64)))
            }).ToList();
        }
    }
}
