/*
 * Loads the institution messages for the list. It takes the account's first student and points the
 * institution calls at that student's server. It then asks for up to 50 messages whose bool00
 * column is true, newest first by creation time, and maps each record's str00 and txt00 to title
 * and description.
 */
using System.Collections.Generic;
using System.Linq;
using LiveTrace.Data;
using LiveTrace.Models;

namespace LiveTrace.ViewModels
{
    public class MessagesViewModel : BaseViewModel
    {
        List<Message> messages;

        public List<Message> Messages { get => messages; set => SetProperty(ref messages, value); }

        /// <summary>
        /// Reads the published messages of the first student's institution, newest first.
        /// </summary>
        public async void startServiceCall()
        {
            // Only the first student is used, so an account with students at several institutions
            // sees one institution's messages.
            var student = LiveData.getInstance().StudentAccessList.FirstOrDefault();
            if (student == null)
            {
                showStatus("There are no messages");
                return;
            }
            LiveData.getInstance().selectStudent(student);
            var resp = await call(restService.FetchCoreInfoCustom(new CoreInfoReq
            {
                Header = Header.getDefault(false),
                Request = new CoreInfoReq.CoreInfoReqBody
                {
                    Type = "message",
                    FetchOption = new FetchOption
                    {
                        Operation = new Operation
                        {
                            AndOr = "and",
                            Conditions = new List<Condition> { new Condition { ColName = "bool00", Operator = "=", ColValue = "true" } }
                        },
                        OrderBy = new OrderBy { ColName = "createdOn", Ascending = false }
                    },
                    Pagination = new Pagination { PageNum = 1, PerPage = 50 }
                }
            }));
            if (!isSuccess(resp?.Status)) return;
            Messages = resp.Response.CoreInfos.Select(coreInfo => new Message { Title = coreInfo.CoreData.Str00, Description = coreInfo.CoreData.Txt00 }).ToList();
            // An empty reply leaves an empty list and shows the status line instead.
            if (Messages.Count == 0) showStatus("There are no messages");
        }
    }
}
