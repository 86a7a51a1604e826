/*
 * Exposes a fixed two-string skin description through a read-only property.
 */
namespace DevExpress.UserSkins
{
	public class Zenith30AssistantSKIN
	{
		public Zenith30AssistantSKIN()
		{
		}

	    public string[] SkinInfo1
	    {
	      get
        {
          // Each get builds a new array, so callers' edits never affect later reads.
          string[] temp = new string[] { "Zenith 30 Assistant SKIN", "zenith 30 assistant skin." };
          return temp;

        }
	    }

    }
}
