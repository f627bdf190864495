/*
 * An application list form that passes false to its base constructor.
 */
namespace DorraLor.KeepInSync.Forms
{
	public class ApplicationListChildForm : ApplicationListForm
	{
		public ApplicationListChildForm()
            : base(false)
		{
		}
	}
}
