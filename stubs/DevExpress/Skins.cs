// Stand-in for the DevExpress skin engine (not served here): skins are registered and chosen by
// name; the stand-in controls paint in plain Windows Forms style whatever skin is chosen.
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace DevExpress.Skins
{
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();

        public static bool AllowFormSkins { get; private set; }

        private readonly List<Assembly> assemblies = new List<Assembly>();

        public static void EnableFormSkins() => AllowFormSkins = true;

        public bool RegisterAssembly(Assembly assembly)
        {
            if (assemblies.Contains(assembly))
            {
                return false;
            }
            assemblies.Add(assembly);
            return true;
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; private set; }

        public void SetSkinStyle(string skinName) => SkinName = skinName;
    }
}

namespace DevExpress.XtraEditors
{
    public static class WindowsFormsSettings
    {
        public static Font DefaultFont { get; set; }
    }
}
