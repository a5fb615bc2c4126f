using System;
using System.Linq;

namespace JustMockDemos.K_Events
{
    public class Login
    {
        private readonly IUserValidationService _validationService;
        private readonly ILogger _logger;

        private DateTime _startTime;
        public TimeSpan ElapsedTime { get; private set; }

        public Login(IUserValidationService service) : this(service, null)
        { }

        public Login(IUserValidationService service, ILogger logger)
        {
            _logger = logger;
            _validationService = service;
            // register an interest ("event") with the service object
            _validationService.CustomEvent += HandleValidationEvent;
        }
        // Handler for events from the validation service
        private void HandleValidationEvent(string message)
        {
            // calculate how long it took to receive the event
            ElapsedTime = DateTime.Now - _startTime;
            // The logger is optional; the single-argument constructor passes null.
            if (_logger != null)
                _logger.LogMessage(message);
        }

        public bool LoginUser(string userName, string password)
        {
            // Resetting before the call leaves ElapsedTime at zero if ValidateUser raises no
            // event.
            ElapsedTime = TimeSpan.Zero;
            // The start time must be set before validation, since the event handler subtracts it.
            _startTime = DateTime.Now;
            return _validationService.ValidateUser(userName, password);
        }

    }
}
