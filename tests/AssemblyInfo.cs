// WinForms controls are driven from one thread at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
