/*
 * Tests the configuration store, which maps a namespace, class and option name either to one
 * string or to a tree of XML options with values and sub-options. Later writes replace earlier
 * ones, and only saved changes reach the next session. Missing names give empty results, and a
 * truncated file starts empty. A file beginning with an XML declaration is both read and
 * rewritten.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Tests
{
  public class ConfigurationTests
  {
    [Fact]
    public void OptionsSavedAreReadBackByTheNextSession()
    {
      string folder = Sandbox.Start();
      Configuration.Config.Save();
      // Saving a fresh configuration with nothing modified does not create the file in the new
      // user folder.
      Assert.False( File.Exists( System.IO.Path.Combine( folder, "ZalsaNia.Planner.Deployment.Kernel.TX.config.xml" ) ) );

      XML.XMLOption child = new XML.XMLOption( "CHILD" );
      child.Values.Add( new XML.XMLValue( "Key", "1" ) );
      XML.XMLOption parent = new XML.XMLOption( "PARENT" );
      parent.Values.Add( new XML.XMLValue( "Name", "first" ) );
      parent.SubOptions.Add( child );
      Configuration.Config.SetOptionValue( "NS", "Class", "NAME", "old" );
      // A second write to the same NAME replaces the first, so the next session reads "new".
      Configuration.Config.SetOptionValue( "NS", "Class", "NAME", "new" );
      Configuration.Config.SetOptionValues( "NS", "Class", "LIST", new List<XML.XMLOption> { new XML.XMLOption( "OLD" ) } );
      // The whole LIST is replaced: OLD is gone, and PARENT remains with its Name value and its
      // CHILD sub-option.
      Configuration.Config.SetOptionValues( "NS", "Class", "LIST", new List<XML.XMLOption> { parent } );
      Assert.True( Configuration.Config.IsModified );
      Configuration.Config.Save();
      // Save clears IsModified.
      Assert.False( Configuration.Config.IsModified );

      Session.Start();
      Assert.Equal( "new", Configuration.Config.GetOptionValue( "NS", "Class", "NAME" ) );
      XML.XMLOption option = Assert.Single( Configuration.Config.GetOptionValues( "NS", "Class", "LIST" ) );
      Assert.Equal( "PARENT", option.Tag );
      Assert.Equal( "Name", option.Values[0].Tag );
      Assert.Equal( "first", option.Values[0].Value );
      XML.XMLOption subOption = Assert.Single( option.SubOptions );
      Assert.Equal( "CHILD", subOption.Tag );
      Assert.Equal( "1", subOption.Values[0].Value );
    }

    [Fact]
    public void MissingOptionsAreEmptyOrNull()
    {
      Sandbox.Start();
      // A missing single value comes back as an empty string, and a missing list comes back as
      // null.
      Assert.Equal( string.Empty, Configuration.Config.GetOptionValue( "NS", "Class", "NAME" ) );
      Assert.Null( Configuration.Config.GetOptionValues( "NS", "Class", "LIST" ) );

      Configuration.Config.SetOptionValue( "NS", "Class", "NAME", "value" );
      // The namespace, class and option name must all match. Changing any one of them gives an
      // empty string.
      Assert.Equal( string.Empty, Configuration.Config.GetOptionValue( "OTHER", "Class", "NAME" ) );
      Assert.Equal( string.Empty, Configuration.Config.GetOptionValue( "NS", "Other", "NAME" ) );
      Assert.Equal( string.Empty, Configuration.Config.GetOptionValue( "NS", "Class", "OTHER" ) );
      // Setting a single value under the class does not create a list under another option name.
      Assert.Null( Configuration.Config.GetOptionValues( "NS", "Class", "LIST" ) );
    }

    [Fact]
    public void UnreadableConfigurationFileStartsEmpty()
    {
      string folder = Sandbox.Start();
      // The closing tags are missing, so the next session must start with empty options instead of
      // failing.
      File.WriteAllText( System.IO.Path.Combine( folder, "ZalsaNia.Planner.Deployment.Kernel.TX.config.xml" ), "<Root><NS>" );

      Session.Start();
      Assert.Equal( string.Empty, Configuration.Config.GetOptionValue( "NS", "Class", "NAME" ) );
    }

    [Fact]
    public void ConfigurationFileWithADeclarationIsReadAndWritten()
    {
      string folder = Sandbox.Start();
      // The declaration precedes Root. The value under it is read, replaced, saved and read again
      // by a third session.
      File.WriteAllText( System.IO.Path.Combine( folder, "ZalsaNia.Planner.Deployment.Kernel.TX.config.xml" ),
        "<?xml version=\"1.0\" encoding=\"utf-8\"?><Root><NS><Class><NAME>old</NAME></Class></NS></Root>" );

      Session.Start();
      Assert.Equal( "old", Configuration.Config.GetOptionValue( "NS", "Class", "NAME" ) );
      Configuration.Config.SetOptionValue( "NS", "Class", "NAME", "new" );
      Configuration.Config.SetOptionValues( "NS", "Class", "LIST", new List<XML.XMLOption> { new XML.XMLOption( "ITEM" ) } );
      Configuration.Config.Save();

      Session.Start();
      Assert.Equal( "new", Configuration.Config.GetOptionValue( "NS", "Class", "NAME" ) );
      Assert.Equal( "ITEM", Assert.Single( Configuration.Config.GetOptionValues( "NS", "Class", "LIST" ) ).Tag );
    }
  }
}
