using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// XML document scanner.
  /// </summary>
  public class XML
  {
    /// <summary>
    /// XML Document.
    /// </summary>
    private XmlDocument xmlDoc;
    private string filePath;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public XML()
    {
      this.xmlDoc = new XmlDocument();
    }

    /// <summary>
    /// Loading a XML document.
    /// </summary>
    /// <param name="inFilePath">Path of the file to load.</param>
    public void Load( string inFilePath )
    {
      filePath = inFilePath;
      if ( File.Exists( inFilePath ) )
      {
        try
        {
          xmlDoc.Load( inFilePath );
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Save the document.
    /// </summary>
    public void Save()
    {
      xmlDoc.Save( filePath );
    }

    /// <summary>
    /// Get the value of tag name in namespace and class name.
    /// </summary>
    /// <param name="inNamespace">Application name</param>
    /// <param name="inClassName">Class name</param>
    /// <param name="inTagName">Tag name to retrieve the value.</param>
    /// <returns>Tag value if found or empty string else.</returns>
    public string GetValue( string inNamespace, string inClassName, string inTagName )
    {
      if ( xmlDoc.DocumentElement == null )
        return string.Empty;

      XmlNode root = xmlDoc.DocumentElement;

      XmlNode application = RetrieveSubNodeByName( root.ChildNodes, inNamespace );
      if ( application == null )
        return string.Empty;

      if ( inClassName != string.Empty )
      {
        application = RetrieveSubNodeByName( application.ChildNodes, inClassName );
        if ( application == null )
          return string.Empty;
      }

      application = RetrieveSubNodeByName( application.ChildNodes, inTagName );
      if ( application == null )
        return string.Empty;

      if ( application.FirstChild == null )
        return string.Empty;

      return application.FirstChild.Value;
    }

    /// <summary>
    /// Set the value of tag name in namespace and class name.
    /// </summary>
    /// <param name="inNamespace">Application name</param>
    /// <param name="inClassName">Class name</param>
    /// <param name="inTagName">Tag name to retrieve the value.</param>
    /// <param name="inTagValue">The value to change.</param>
    public void SetValue( string inNamespace, string inClassName, string inTagName, string inTagValue )
    {
      // s'il n'y a pas d'entrée on la créée
      XmlNode root;
      if ( xmlDoc.DocumentElement == null )
      {
        root = xmlDoc.CreateElement( "Root" );
        xmlDoc.AppendChild( root );
      }
      else
        root = xmlDoc.DocumentElement;

      // recherche de l'élément racine
      XmlNode element = RetrieveSubNodeByName( root.ChildNodes, inNamespace );
      if ( element == null )
      {
        element = xmlDoc.CreateElement( inNamespace );
        root.AppendChild( element );
      }

      if ( inClassName != string.Empty )
      {
        XmlNode subElement = RetrieveSubNodeByName( element.ChildNodes, inClassName );
        if ( subElement == null )
        {
          subElement = xmlDoc.CreateElement( inClassName );
          element.AppendChild( subElement );
        }
        element = subElement;
      }

      XmlNode option = RetrieveSubNodeByName( element.ChildNodes, inTagName );
      if ( option == null )
      {
        option = xmlDoc.CreateElement( inTagName );
        element.AppendChild( option );
      }

      option.RemoveAll();

      XmlNode newValue = xmlDoc.CreateTextNode( inTagValue );
      option.AppendChild( newValue );
    }

    /// <summary>
    /// Get the values of tag name in namespace and class name.
    /// </summary>
    /// <param name="inNamespace">Application name.</param>
    /// <param name="inClassName">Class name.</param>
    /// <param name="inTagName">Tag name to retrieve the value.</param>
    /// <returns>Tag values if found or null else.</returns>
    public List<XMLOption> GetOptionValues( string inNamespace, string inClassName, string inTagName )
    {
      if ( xmlDoc.DocumentElement == null )
        return null;

      XmlNode root = xmlDoc.DocumentElement;

      XmlNode application = RetrieveSubNodeByName( root.ChildNodes, inNamespace );
      if ( application == null )
        return null;

      if ( inClassName != string.Empty )
      {
        application = RetrieveSubNodeByName( application.ChildNodes, inClassName );
        if ( application == null )
          return null;
      }

      application = RetrieveSubNodeByName( application.ChildNodes, inTagName );
      if ( application == null )
        return null;

      // retrieve subnodes and attributes
      return RetrieveSubNodes( application.ChildNodes );
    }

    /// <summary>
    /// Retrieve subnodes of a node.
    /// </summary>
    /// <param name="inNodes">XML Node where to find the subnode.</param>
    /// <returns>List of XML options.</returns>
    private List<XMLOption> RetrieveSubNodes( XmlNodeList inNodes )
    {
      List<XMLOption> xmlOptions = new List<XMLOption>( inNodes.Count );

      foreach ( XmlNode node in inNodes )
      {
        XmlElement subElement = node as XmlElement;
        if ( subElement != null )
        {
          XMLOption newOption = new XMLOption( subElement.Name );
          foreach ( XmlAttribute attribute in subElement.Attributes )
          {
            XMLValue value = new XMLValue( attribute.Name, attribute.Value );
            newOption.Values.Add( value );
          }
          if ( subElement.ChildNodes.Count > 0 )
            newOption.SubOptions = RetrieveSubNodes( subElement.ChildNodes );
          xmlOptions.Add( newOption );
        }
      }

      return xmlOptions;
    }

    /// <summary>
    /// Set the values of tag name in namespace and class name.
    /// </summary>
    /// <param name="inNamespace">Application name</param>
    /// <param name="inClassName">Class name</param>
    /// <param name="inTagName">Tag name to retrieve the value.</param>
    /// <param name="inValues">The values to change.</param>
    public void SetOptionValues( string inNamespace, string inClassName, string inTagName, List<XMLOption> inValues )
    {
      // s'il n'y a pas d'entrée on la créée
      XmlNode root;
      if ( xmlDoc.DocumentElement == null )
      {
        root = xmlDoc.CreateElement( "Root" );
        xmlDoc.AppendChild( root );
      }
      else
        root = xmlDoc.DocumentElement;

      // recherche de l'élément racine
      XmlNode element = RetrieveSubNodeByName( root.ChildNodes, inNamespace );
      if ( element == null )
      {
        element = xmlDoc.CreateElement( inNamespace );
        root.AppendChild( element );
      }

      if ( inClassName != string.Empty )
      {
        XmlNode subElement = RetrieveSubNodeByName( element.ChildNodes, inClassName );
        if ( subElement == null )
        {
          subElement = xmlDoc.CreateElement( inClassName );
          element.AppendChild( subElement );
        }
        element = subElement;
      }

      XmlNode option = RetrieveSubNodeByName( element.ChildNodes, inTagName );
      if ( option == null )
      {
        option = xmlDoc.CreateElement( inTagName );
        element.AppendChild( option );
      }

      option.RemoveAll();

      CreateSubNodes( option, inValues );
    }

    private void CreateSubNodes( XmlNode inParentNode, List<XMLOption> inOptions )
    {
      foreach ( XMLOption option in inOptions )
      {
        XmlElement subElement = xmlDoc.CreateElement( option.Tag );
        foreach ( XMLValue value in option.Values )
          subElement.SetAttribute( value.Tag, value.Value );
        XmlNode newNode = inParentNode.AppendChild( subElement );
        if ( option.SubOptions.Count > 0 )
          CreateSubNodes( newNode, option.SubOptions );
      }
    }

    /// <summary>
    /// Recherche une sous donnée XML par son nom.
    /// </summary>
    /// <param name="inNodes">Liste des noeuds dans lequel chercher.</param>
    /// <param name="inName">Nom du sous-noeud.</param>
    /// <returns>Le noeud trouvé ou null.</returns>
    private XmlNode RetrieveSubNodeByName( XmlNodeList inNodes, string inName )
    {
      foreach ( XmlNode node in inNodes )
      {
        if ( node.Name == inName )
          return node;
      }

      return null; // pas trouvé
    }

    /// <summary>
    /// XML Option : Value/Attribute.
    /// </summary>
    public class XMLValue
    {
      public string Tag;
      public string Value;

      /// <summary>
      /// Default constructor.
      /// </summary>
      public XMLValue()
      {
        this.Tag = string.Empty;
        this.Value = string.Empty;
      }

      /// <summary>
      /// Constructor with value.
      /// </summary>
      /// <param name="inTag">Attribute name.</param>
      /// <param name="inValue">Attribute value.</param>
      public XMLValue( string inTag, string inValue )
      {
        this.Tag = inTag;
        this.Value = inValue;
      }
    }

    /// <summary>
    /// XML Option : Option name with attributes.
    /// </summary>
    public class XMLOption
    {
      public string Tag;
      public List<XMLValue> Values;
      public List<XMLOption> SubOptions;

      /// <summary>
      /// Constructor of the object.
      /// </summary>
      /// <param name="inTagName">Name of the option tag.</param>
      public XMLOption( string inTagName )
      {
        Tag = inTagName;
        Values = new List<XMLValue>();
        SubOptions = new List<XMLOption>();
      }
    }
  }
}
