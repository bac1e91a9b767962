/*
 * Shows the properties of the element under the current grid selection as a panel zone. Update
 * gets a type descriptor for that element and turns each property except LockPartitions into a
 * PropertyDescriptorItem. It serialises the list as JSON into the zone's response, or sets null
 * when there are no properties. GetSelectedCellsDescriptors finds the element and asks
 * RetrievingDescriptor for its component: the document body gets a WebDTDescriptor, and other
 * elements get a component from a selection-bound PropertyTable. It then wraps the result with the
 * element's XML path. RenderContent writes only a localized text; the property list reaches the
 * client through Update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ILOG.Rules.ComponentModel;
using ILOG.Rules.Dtx;
using ILOG.Rules.Dtx.Forms;
using ILOG.Rules.Dtx.RuleTeamServer;
using ILOG.Rules.Web.Dtx.WebForms.Architecture;
using HttpUtility = System.Web.HttpUtility;
namespace ILOG.Rules.Web.Dtx.WebForms
{
  #region PropertyGrid

  class PropertyGrid : ZonePanel
  {
    /// <summary>
    /// Fixed at construction; every descriptor lookup in this panel uses it.
    /// </summary>
    private DTGridDescriptor _selection;

    #region Constructors

    public PropertyGrid(DTContext context, DTGridDescriptor selection)
      : base(context, UIEnum.PropertyGrid)
    {
      _selection = selection;
    }

    #endregion
    #region Properties

    /// <summary>
    /// Exposes the context's matrix under a DTEdit-typed name.
    /// </summary>
    public DTEdit DTEdit
    {
      get
      {
        return dtContext.Matrix;
      }
    }

    public override string Title
    {
      get
      {
        return Localisation.Properties;
      }
    }

    public override bool IsCollapse
    {
      get
      {
        return dtContext.IsPropertiesCollapse;
      }
    }

    #endregion
    #region Methods

    /// <summary>
    /// Writes only the localized NoError text; property items are sent through Update.
    /// </summary>
    public override void RenderContent(System.Web.UI.HtmlTextWriter writer, System.Web.UI.Page page)
    {
      writer.Write(Localisation.NoError);
    }

    public override ZoneModelUpdateResponse Update(System.Web.UI.Page page)
    {
      var response = base.Update(page);

      var typeDescriptor = GetSelectedCellsDescriptors();

      var propertyDescriptors = typeDescriptor != null
                                  ? typeDescriptor.GetProperties()
                                  : null;
      // An empty property collection is treated like a missing descriptor, giving a null
      // PropertyGridList.
      if (propertyDescriptors != null && (propertyDescriptors.Count > 0))
      {
        // Deferred query: items are built only when SerializeJson enumerates them, and the filter
        // compares display names, not property names.
        var descriptorItems = from
                                propertyDescriptor in propertyDescriptors.Cast<PropertyDescriptor>()
                              //We don't want LockPartitions be displayed in the property grid
                              where (propertyDescriptor.DisplayName != "LockPartitions")
                              select
                                CreatePropertyDescriptorItem(typeDescriptor, propertyDescriptor);
        response.PropertyGridList = Utilities.SerializeJson(descriptorItems, dtContext.Encoding);
      }
      else
      {
        response.PropertyGridList = null;
      }
      return response;
    }

    /// <summary>
    /// Builds one item using the property's converter. The default value is converted with the
    /// descriptor context and the document culture, while the current value uses the converter's
    /// plain ConvertToString. The localized display name and description attributes are cast and
    /// dereferenced directly, so a property without them throws NullReferenceException.
    /// </summary>
    private PropertyDescriptorItem CreatePropertyDescriptorItem(LocalizedTypeDescriptor typeDescriptor,
                                                                PropertyDescriptor propertyDescriptor)
    {
      var context = GetContext(typeDescriptor, propertyDescriptor);
      var cultureInfo = dtContext.Document.Culture;

      var defaultValueAttribute =
        (DefaultValueAttribute)
        propertyDescriptor.Attributes[typeof (DefaultValueAttribute)];

      var defaultValue = defaultValueAttribute != null
                           ? propertyDescriptor.Converter.ConvertToString(context, cultureInfo,
                                                             defaultValueAttribute.Value)
                           : null;

      var displayText =
        ((LocalizedDisplayNameAttribute)
         propertyDescriptor.Attributes[typeof (LocalizedDisplayNameAttribute)])
          .DisplayName;

      string descriptionText = ((LocalizedDescriptionAttribute)propertyDescriptor.Attributes[typeof(LocalizedDescriptionAttribute)]).Description;

      // The wrapping type descriptor itself is passed as the component to read the value from.
      var propertyValue = propertyDescriptor.GetValue(typeDescriptor);

      var value = propertyValue != null
                    ? propertyDescriptor.Converter.ConvertToString(propertyValue)
                    : null;

      // Standard values are listed only when the converter supports them; otherwise the item
      // carries null.
      var standardValues = propertyDescriptor.Converter.GetStandardValuesSupported()
                             ? GetStandardValues(propertyDescriptor, context)
                             : null;

      return new PropertyDescriptorItem
      {
        Name = propertyDescriptor.Name,
        DisplayText = displayText,
        Value = value,
        StandardValues = standardValues,
        Description = descriptionText,
        ExclusiveList =
          propertyDescriptor.Converter.GetStandardValuesExclusive(context),
        DefaultValue = defaultValue,
        ReadOnly = propertyDescriptor.IsReadOnly
      };
    }

    /// <summary>
    /// Pairs the descriptor's owner object with the property so converters can see which component
    /// they are working on.
    /// </summary>
    public ITypeDescriptorContext GetContext(IWrappedTypeDescriptor td, PropertyDescriptor pd)
    {
      return new InternalDescriptorContext(td.OwnerObject, pd);
    }

    /// <summary>
    /// The component is used only if it is an ITypeDescriptorContext; any other object gives the
    /// converter a null context. Returns an empty list when there are no standard values.
    /// </summary>
    private IEnumerable<string> GetStandardValues(PropertyDescriptor propertyDescriptor,
                                                    object component)
    {
      var standardValues =
        propertyDescriptor.Converter.GetStandardValues(component as ITypeDescriptorContext);

      if ((standardValues != null) && (standardValues.Count > 0))
        return from
                 object standardValue in standardValues
               select
                 propertyDescriptor.Converter.ConvertToString(standardValue);
      return new List<string>();
    }

    /// <summary>
    /// RetrievingDescriptor is called directly, not raised as an event. Its result and the element
    /// path go into a new PropertyGridTypeDescriptor.
    /// </summary>
    public LocalizedTypeDescriptor GetSelectedCellsDescriptors()
    {
      var element = Utilities.GetElement(dtContext.Matrix, _selection);

      var retrievingDescriptorEventArgs =
        new RetrievingDescriptorEventArgs(element);

      RetrievingDescriptor(this, retrievingDescriptorEventArgs);

      var dtable = retrievingDescriptorEventArgs.TypeDescriptor;

      // The path is empty when the selection resolves to no element.
      var path = element != null ?
        Dt.Model.Common.IO.DTXMLHelper.GetElementPath(element)
        :
        string.Empty;

      var wrapper = new PropertyGridTypeDescriptor(dtable, path);
      return wrapper;
    }

    /// <summary>
    /// The document body is described through a PropertyTable over the whole matrix. Every other
    /// element gets its component from a PropertyTable bound to the current selection.
    /// </summary>
    public void RetrievingDescriptor(object sender, RetrievingDescriptorEventArgs eventArgs)
    {
      DTableComponent descriptor;
      if (eventArgs.Element == dtContext.Document.BodyElement)
      {
        var propertyTable = new PropertyTable(dtContext.Matrix);
        descriptor = new WebDTDescriptor(dtContext, propertyTable);
      }
      else
      {
        descriptor = PropertyTable.GetDTableComponent(new PropertyTable(dtContext.Matrix, _selection), eventArgs.Element);
      }
      eventArgs.TypeDescriptor = descriptor;
    }

    /// <summary>
    /// Fills the event's placeholder descriptors for the given definition from a PropertyTable over
    /// the whole matrix.
    /// </summary>
    public void RetrievingPlaceHolderDescriptors(object sender, RetrievingPlaceHolderDescriptorsEventArgs eventArgs)
    {
      var ptable = new PropertyTable(dtContext.Matrix);
      eventArgs.PlaceHolderDescriptors = PropertyTable.GetPlaceHolderDescriptors(ptable, eventArgs.Definition);
    }
    #endregion
  }

  /// <summary>
  /// Carries one property to the client; the fields marked as data members make up each JSON entry.
  /// </summary>
  [global::System.Runtime.Serialization.DataContractAttribute]
  [global::System.Runtime.Serialization.KnownType(typeof(PropertyDescriptorItem))]
  class PropertyDescriptorItem
  {
    [global::System.Runtime.Serialization.DataMemberAttribute]
    public string Name;
    [global::System.Runtime.Serialization.DataMemberAttribute]
    public string DisplayText;
    [global::System.Runtime.Serialization.DataMemberAttribute]
    public string Value;
    [global::System.Runtime.Serialization.DataMemberAttribute]
    public IEnumerable<string> StandardValues;
    [global::System.Runtime.Serialization.DataMemberAttribute]
    public string Description;
    [global::System.Runtime.Serialization.DataMemberAttribute]
    public string DefaultValue;
    [global::System.Runtime.Serialization.DataMemberAttribute]
    public bool ExclusiveList;
    [global::System.Runtime.Serialization.DataMemberAttribute]
    public bool ReadOnly;
  }
  #endregion
}
