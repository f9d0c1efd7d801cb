// Stands in for MvvmCross.Forms's presentation attributes: where the presenter puts a page.
using System;

namespace MvvmCross.Forms.Presenters.Attributes
{
    /// <summary>
    /// Placement positions and presentation attributes that only hold settings;
    /// WrapInNavigationPage starts true.
    /// </summary>
    public enum MasterDetailPosition
    {
        Root,
        Master,
        Detail
    }

    public abstract class MvxBasePresentationAttribute : Attribute
    {
        public bool WrapInNavigationPage { get; set; } = true;

        public bool NoHistory { get; set; }

        public string Title { get; set; }

        public string Icon { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class MvxMasterDetailPagePresentationAttribute : MvxBasePresentationAttribute
    {
        public MvxMasterDetailPagePresentationAttribute(MasterDetailPosition position = MasterDetailPosition.Detail)
        {
            Position = position;
        }

        public MasterDetailPosition Position { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class MvxContentPagePresentationAttribute : MvxBasePresentationAttribute
    {
    }
}
