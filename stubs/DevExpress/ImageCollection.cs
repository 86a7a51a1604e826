// Stand-in for DevExpress.Utils.ImageCollection (not served here): a list of images with key names.
// Without its art (the designer's image stream is not available) the collection stays empty, and
// an index past its end gives no image.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ImageCollectionStreamer
    {
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public Size ImageSize { get; set; }
        public ImageCollectionStreamer ImageStream { get; set; }
        public Images Images { get; } = new Images();

        public void AddImage(Image image) => Images.Add(image);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class Images
    {
        private readonly List<Image> images = new List<Image>();
        private readonly Dictionary<int, string> keys = new Dictionary<int, string>();

        public int Count => images.Count;

        public Image this[int index] => index >= 0 && index < images.Count ? images[index] : null;

        public void Add(Image image) => images.Add(image);

        public void SetKeyName(int index, string name) => keys[index] = name;
    }
}
