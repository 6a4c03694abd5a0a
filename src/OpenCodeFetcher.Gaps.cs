/*
 * On the draw engine, Begin runs the first fetch round of a new login at once on a background
 * thread, without waiting for the runner's next tick; the round holds the fetcher's lock, as the
 * runner's rounds do.
 */
using System.Threading;
using IntelligentPlanning;

partial class OpenCodeFetcher
{
    public void Begin()
    {
        ResetState();
        Thread thread = new Thread(() =>
        {
            try
            {
                lock (this)
                {
                    PublishCodes();
                }
            }
            catch
            {
            }
        });
        thread.IsBackground = true;
        thread.Start();
    }
}
