using Xunit;

// The tests share the program's static state (GlobalInfo, the message bus) and Windows Forms: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
