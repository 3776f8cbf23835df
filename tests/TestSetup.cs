using Xunit;

// The stand-ins keep process-wide state (the application, the registrar, the payment queue): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
