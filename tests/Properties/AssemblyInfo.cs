// Windows Forms windows and the snap-in host's static state are per process: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
