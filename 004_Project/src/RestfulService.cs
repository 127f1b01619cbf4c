namespace Lanravel
{
    /// <summary>
    /// The station's REST client; fMain only sets whether it talks to a local test server.
    /// </summary>
    public static class RestfulService
    {
        public static bool isLocalTEST;
    }
}
