/*
 * Design-time support for a control: initialization adds a designer verb whose handler passes the
 * designed component to ProviderInfo to show an about box.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;

using System.Data;
using C1.Util.Localization;
using System.Drawing.Imaging;

namespace C1.Win.ElteRo
{
	internal class ReportDesignerDesigner : ControlDesigner
	{
		public override void Initialize(IComponent component)
		{
		   // Runs first so the base designer binds Component, which the verb handler later reads.
		   base.Initialize (component);
		   Verbs.Add(new DesignerVerb(C1Localizer.GetString("About ElteRo..."), new EventHandler(ShowAboutBox)));
		}

		private void ShowAboutBox(object sender, EventArgs e)
		{
		   ProviderInfo.ShowAboutBox(Component);
		}
	}
}
