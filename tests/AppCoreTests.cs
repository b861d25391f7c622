using System.Collections.Generic;
using Fenrorix.Event;
using Xunit;

/// <summary>
/// The library members the converter's core files call: the completion hooks its
/// windows wait on.
/// </summary>
public class AppCoreTests
{
    [Fact]
    public void OnCompletedGetsTheResultWhetherAttachedBeforeOrAfterDone()
    {
        Task<string> task = new Task<string>("page", false, null);
        List<string> seen = new List<string>();
        task.OnCompleted(result => seen.Add("before:" + result));
        task.SetResult("news");
        task.Done();
        task.TaskDone(result => seen.Add("after:" + result));
        Assert.Equal(new[] { "before:news", "after:news" }, seen);
    }

    [Fact]
    public void CancelCompletesOnlyACancelableTask()
    {
        Task<bool> cancelable = new Task<bool>("build", true, null);
        Task<bool> fixedTask = new Task<bool>("voucher", false, null);
        cancelable.Cancel();
        fixedTask.Cancel();
        Assert.True(cancelable.Cancelled && cancelable.Complete);
        Assert.False(fixedTask.Cancelled || fixedTask.Complete);
    }
}
