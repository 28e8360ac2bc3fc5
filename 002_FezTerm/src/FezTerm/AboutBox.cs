/*
 * Fills the About dialog from the running assembly's product, version and description attributes,
 * and titles the window with the product name.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace FezTerm
{
    /// <summary>
    /// The program's name, version and description, read from its assembly.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            // InitializeComponent must run first, since it creates the labels filled below.
            Assembly assembly = Assembly.GetExecutingAssembly();
            labelProductName.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            labelVersion.Text = "Version " + assembly.GetName().Version;
            labelDescription.Text = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute))).Description;
            // Reads the product label, so it must follow its assignment.
            this.Text = "About " + labelProductName.Text;
        }
    }
}
