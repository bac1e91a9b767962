/*
 * Builds Ext.Net combo boxes set up for a page: a multi-select combo with select-all and clear
 * triggers, and a single-select combo that lists codes and names in a table. Each factory creates
 * its own local JSON store keyed by an integer Id, attaches it to the combo and returns the
 * control. The caller adds the control to the page and fills it with data. Client IDs are static
 * and built from the given prefix.
 */
namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using Ext.Net;

    public class ControlesUIServicioActivadad
    {
        /// <summary>
        /// The combo ID ends in _muc and the store ID starts with stoMultiple, both static, so each
        /// combo on a page needs its own prefix to get distinct client IDs.
        /// </summary>
        public static MultiCombo NewComboBoxMultiple(string prefixId, string fieldLabel = null)
        {
            var cbo = new MultiCombo
            {
                ID = prefixId + "_muc",
                IDMode = IDMode.Static,
                FieldLabel = fieldLabel,
                EmptyText = "Seleccione",
                DisplayField = "ItemHTML",
                ValueField = "Id",
                Mode = DataLoadMode.Local,
                ListWidth = Unit.Pixel(390),
                AllowBlank = false,
            };

            // Passes RenderComboMultiple unquoted, as script, so the client calls that function in
            // place of the default setRawValue.
            cbo.CustomConfig.Add(new ConfigItem { Name = "setRawValue", Value = "RenderComboMultiple", Mode = ParameterMode.Raw });
            cbo.CustomConfig.Add(new ConfigItem { Name = "ccIsValueArray", Value = "1", Mode = ParameterMode.Value });
            
            var reader = new JsonReader
            {
                IDProperty = "Id"
            };
            
            reader.Fields.Add("Id", RecordFieldType.Int);
            reader.Fields.Add("Codigo");
            reader.Fields.Add("Nombre");
            // DisplayField points at ItemHTML, so records loaded into this store must carry it
            // besides Codigo and Nombre.
            reader.Fields.Add("ItemHTML");
            
            var store = new Store 
            {
                ID = "stoMultiple" + prefixId,
                IDMode = IDMode.Static,
            };

            store.Reader.Add(reader);
            
            cbo.Store.Add(store);

            var txBtnSelect = new FieldTrigger
                {
                    Qtip = "Seleccionar Todo",
                    IconCls = "sy-combo-check-all"
                };

            var txBtnClose = new FieldTrigger
                {
                    Qtip = "Eliminar Todo",
                    Icon = TriggerIcon.Clear
                };

            cbo.Triggers.Add(txBtnSelect);
            cbo.Triggers.Add(txBtnClose);

            // The index follows the order the triggers were added. Index 1 clears the value and
            // revalidates. Index 0 selects every record in the store, but shows an alert instead
            // when the store is empty or every record is already checked. For records with Id 3, 7
            // and 9 the value becomes "3,7,9".
            cbo.Listeners.TriggerClick.Fn = @"function(el, tr, index ){
                if(index == 1){
                    this.clearValue(); 
                    this.setValue('');
                    this.validate();
                    return;
                }
                var ids = new Array(), nSel = this.checkedRecords.length;
                this.getStore().each(function(r){
                    ids.push(r.data.Id);
                });
                if(ids.length == 0){
                    Sy.showMsgAlerta('No existen items.');
                    return;
                }
                if(nSel == ids.length){
                    Sy.showMsgAlerta('Ya están seleccionados todos.');
                    return;
                }
                this.setValue(ids.join(','));
                this.validate();
            }";
            return cbo;
        }

        /// <summary>
        /// Differs from the multiple combo in showing Nombre directly and in rendering its list as
        /// a table. Its store ID starts with stoSimple, so it does not clash with a multiple combo
        /// built from the same prefix.
        /// </summary>
        public static ComboBox NewComboBoxSimple(string prefixId, string fieldLabel = null)
        {
            var cbo = new ComboBox
            {
                ID = prefixId + "_cmb",
                IDMode = IDMode.Static,
                FieldLabel = fieldLabel,
                EmptyText = "Seleccione",
                DisplayField = "Nombre",
                ValueField = "Id",
                ItemSelector = "tr.list-item",
                Mode = DataLoadMode.Local,
                ListWidth = Unit.Pixel(360),
                AllowBlank = false
            };
      
            cbo.CustomConfig.Add(new ConfigItem { Name = "ccIsValueArray", Value = "1", Mode = ParameterMode.Value });
            // The header row is written only for the first record, and the table is closed after
            // the last. Only data rows carry list-item, which matches ItemSelector, so the header
            // row cannot be picked.
            cbo.Template.Html = @"<tpl for='.'>
						<tpl if='[xindex] == 1'>
							<table class='hovertable'>
								<tr>
									<th style='width: 33%;'>CODIGO</th>
									<th>NOMBRE</th>
								</tr>
						</tpl>
						<tr class='list-item'>
							<td style='padding:3px 0px;'>{Codigo}</td>
							<td>{Nombre}</td>
						</tr>
						<tpl if='[xcount-xindex]==0'>
							</table>
						</tpl>
					</tpl>";
            // The template uses single quotes so it fits inside the verbatim C# string; they are
            // turned into double quotes before the template is used.
            cbo.Template.Html = cbo.Template.Html.Replace("'", "\"");


            var reader = new JsonReader
            {
                IDProperty = "Id"
            };

            reader.Fields.Add("Id", RecordFieldType.Int);
            reader.Fields.Add("Codigo");
            reader.Fields.Add("Nombre");

            var store = new Store
            {
                ID = "stoSimple" + prefixId,
                IDMode = IDMode.Static,
            };

            store.Reader.Add(reader);

            cbo.Store.Add(store);

            return cbo;
        }
    }
}
