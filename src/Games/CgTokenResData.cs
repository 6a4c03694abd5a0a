/*
 * The CG game login answer: the token that CgHelper sends as its bearer header.
 */

namespace Games
{
    public partial class CgTokenResData
    {
        public CgTokenLogin login;
    }
    public partial class CgTokenLogin
    {
        public string token;
    }
}
