using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using LiveTrace.Data;
using LiveTrace.Models;

namespace LiveTrace.ViewModels
{
    /// <summary>
    /// What every view model shares: change notice for the bindings, the page's message and busy
    /// events, and the one client of the servers.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        protected static readonly IRestService restService = new RestService();
        protected static readonly AuthManager authManager = new AuthManager(restService);

        public event PropertyChangedEventHandler PropertyChanged;
        public event Func<string, Task> displayErrorMessage;
        public event Func<string, Task> displayStatusMessage;
        public event Action ShowBusy;
        public event Action HideBusy;

        /// <summary>
        /// True when the value changed.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }

        protected void showError(string message)
        {
            displayErrorMessage?.Invoke(message);
        }

        protected void showStatus(string message)
        {
            displayStatusMessage?.Invoke(message);
        }

        /// <summary>
        /// Every field filled in, and the password the same as its confirmation when one is given.
        /// </summary>
        protected bool checkFields(string pass, string passConfirm, params string[] fields)
        {
            if (fields.Any(string.IsNullOrEmpty))
            {
                showError("Please fill in all the fields");
                return false;
            }
            if (pass != passConfirm)
            {
                showError("The passwords do not match");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Awaits one request with the busy popup shown.
        /// </summary>
        protected async Task<T> call<T>(Task<T> request)
        {
            ShowBusy?.Invoke();
            try
            {
                return await request;
            }
            finally
            {
                HideBusy?.Invoke();
            }
        }

        /// <summary>
        /// The students the account may access, each with its model, sent as Base64 JSON; null when
        /// the request fails.
        /// </summary>
        protected async Task<List<Student>> fetchStudents()
        {
            var resp = await call(authManager.FetchEntityAccess(new FetchExtEntityAccessReq
            {
                Header = Header.getDefault(true),
                Request = new FetchExtEntityAccessReq.FetchExtEntityAccessReqBody { User = LiveData.getInstance().User }
            }));
            if (!isSuccess(resp?.Status)) return null;
            return (resp.Response?.ExtAccessList ?? new List<ExtAccess>()).Select(extAccess => new Student
            {
                ExtAccess = extAccess,
                StudentModel = StudentModel.FromJson(Encoding.UTF8.GetString(Convert.FromBase64String(extAccess.ExtEntityAccessData.ModelJsonBase64)))
            }).ToList();
        }

        /// <summary>
        /// Status 0 is success; any other shows its description, but for the end of the session,
        /// which App shows.
        /// </summary>
        protected bool isSuccess(Status status)
        {
            if (status == null)
            {
                showError("Unable to reach the server, try again");
                return false;
            }
            if (status.Code == 0) return true;
            if (status.Code != Status.STATUS_INVALID_TOKEN.Code) showError(status.Description);
            return false;
        }
    }
}
