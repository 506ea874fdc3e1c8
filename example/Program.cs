using System;
using Common;

namespace Example
{
    /// <summary>
    /// A service shared by the whole program.
    /// </summary>
    public class GreetingService : CoreServiceBase<GreetingService>
    {
        private GreetingService()
        {
        }

        public string Greet(string name)
        {
            return "Hello, " + name;
        }
    }

    /// <summary>
    /// A view model that waits for a document to be saved, then asks its window to close.
    /// </summary>
    public class ReceiverViewModel : ViewModelBase
    {
        public ReceiverViewModel()
        {
            this.Mediator.Register(this, "DocumentSaved");
        }

        public override void MessageNotification(string message, object args)
        {
            Console.WriteLine("Receiver got '{0}' with '{1}'", message, args);
            this.RaiseCloseRequest(true);
        }
    }

    /// <summary>
    /// A view model that tells the others that a document is saved.
    /// </summary>
    public class SenderViewModel : ViewModelBase
    {
        public void Save(string document)
        {
            this.Mediator.NotifyColleagues("DocumentSaved", GreetingService.Instance.Greet(document));
        }
    }

    public static class Program
    {
        public static void Main()
        {
            var receiver = new ReceiverViewModel();

            // A window would close itself here with this dialog result.
            receiver.CloseRequest += (sender, e) => Console.WriteLine("Close requested with result {0}", e.Result);

            new SenderViewModel().Save("report.txt");
        }
    }
}
