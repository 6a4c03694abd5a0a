/*
 * Small enums for the client management mode, the form of posted data (string, bytes or file
 * path), and how response cookies and bodies are returned.
 */
namespace IntelligentPlanning
{
    public enum ClientManageMode
    {
        Default,
        CJEncrypt
    }
}

namespace IntelligentPlanning
{
    using System;

    public enum PostDataType
    {
        String,
        Byte,
        FilePath
    }
}

namespace IntelligentPlanning
{
    public enum ResultCookieType
    {
        String,
        CookieCollection
    }
}

namespace IntelligentPlanning
{
    using System;

    public enum ResultType
    {
        String,
        Byte
    }
}
