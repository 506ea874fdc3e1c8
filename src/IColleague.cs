namespace Common
{
    /// <summary>
    /// Defines the colleague interface.
    /// </summary>
    public interface IColleague
    {
        /// <summary>
        /// Gets the mediator object.
        /// </summary>
        Mediator Mediator { get; }

        /// <summary>
        /// Notifies the reciever when a message is raised.
        /// </summary>
        /// <param name="message">A message.</param>
        /// <param name="args">A collection of message's arguments.</param>
        void MessageNotification(string message, object args);
    }
}
