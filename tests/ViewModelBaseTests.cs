/*
 * Checks ViewModelBase through a small subclass that records message args and exposes its close
 * and property-change raisers to the tests. The tests cover the mediator shared across instances,
 * the close request event with its nullable result, checking property names, and PropertyChanged
 * reaching subscribers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// Tests of the view model's shared mediator, close request and property checks.
    /// </summary>
    public class ViewModelBaseTests
    {
        #region Helpers.
        /// <summary>
        /// A view model that records its messages and lets a test raise its events.
        /// </summary>
        private class ViewModel : ViewModelBase
        {
            /// <summary>
            /// Holds only the args, not the message names, since each test sends a single message
            /// name.
            /// </summary>
            public List<object> Received = new List<object>();

            public string Title { get; set; }

            public override void MessageNotification(string message, object args)
            {
                this.Received.Add(args);
            }

            /// <summary>
            /// Gives the tests a way to call RaiseCloseRequest with any result, null included.
            /// </summary>
            public void Close(bool? result)
            {
                this.RaiseCloseRequest(result);
            }

            public void Notify(string propertyName)
            {
                this.NotifyPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Tests.
        [Fact]
        public void ViewModelsShareOneMediator()
        {
            var sender = new ViewModel();
            var receiver = new ViewModel();
            // Only receiver registers and sender sends through its own Mediator, so delivery shows
            // both instances use the same one.
            receiver.Mediator.Register(receiver, "ViewModelsShareOneMediator");

            sender.Mediator.NotifyColleagues("ViewModelsShareOneMediator", "hello");

            Assert.Same(sender.Mediator, receiver.Mediator);
            Assert.Equal(new object[] { "hello" }, receiver.Received);
            // sender never registered, so it gets nothing even though it sent the message.
            Assert.Empty(sender.Received);
        }

        [Fact]
        public void CloseRequestCarriesTheResult()
        {
            var viewModel = new ViewModel();
            // Raised before any handler is attached; it must not throw and must not appear in
            // results.
            viewModel.Close(true);

            var results = new List<bool?>();
            viewModel.CloseRequest += (sender, e) => results.Add(e.Result);
            viewModel.Close(false);
            // null must arrive as null, not be turned into false.
            viewModel.Close(null);

            Assert.Equal(new bool?[] { false, null }, results);
        }

        [Fact]
        public void VerifyPropertyNameThrowsForAnUnknownName()
        {
            var viewModel = new ViewModel();

            viewModel.VerifyPropertyName("Title");
            // Title, a real property, passes; a name the view model lacks must throw
            // ArgumentException.
            Assert.Throws<System.ArgumentException>(() => viewModel.VerifyPropertyName("Missing"));
        }

        [Fact]
        public void NotifyPropertyChangedReachesSubscribers()
        {
            var viewModel = new ViewModel();
            var names = new List<string>();
            viewModel.PropertyChanged += (sender, e) => names.Add(e.PropertyName);

            viewModel.Notify("Title");

            Assert.Equal(new[] { "Title" }, names);
        }
        #endregion
    }
}
