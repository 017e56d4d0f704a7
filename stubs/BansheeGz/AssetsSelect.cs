// Stand-in for BG Database's AssetsSelect.KeepCodeData attribute (marks generated code to keep); no behaviour.
using System;

namespace BansheeGz.BGDatabase
{
    public static class AssetsSelect
    {
        public class KeepCodeDataAttribute : Attribute
        {
        }
    }
}
