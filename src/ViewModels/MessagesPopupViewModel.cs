/*
 * Holds the one message the popup shows and raises change notice when it is set.
 */
namespace LiveTrace.ViewModels
{
    public class MessagesPopupViewModel : BaseViewModel
    {
        Message message;

        public Message Message { get => message; set => SetProperty(ref message, value); }
    }
}
