/*
 * Renders search hits in a ListView. OnLoad first maps type names to result-item control paths,
 * then binds Items. For each IndexResponseItem, the row loads the control mapped to its ItemType,
 * resolves its Id to an entity, and adds the bound control to the row. The row is hidden when the
 * item is not an IndexResponseItem, its type is unmapped, its Id is not a GUID or no entity is
 * found. Type names come from EntityProviderHandler.GetTypeName, and ItemType is compared against
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using EPiServer.Community.Calendar;
using EPiServer.Community.Forum;
using Solrolix.RelatePlus.Intranet.Documents;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems;
using EPiServer.Community.Club;
using EPiServer.Common.Security;
using EPiServer.Community.ImageGallery;
using EPiServer.Common;
using EPiServer.Common.Data;
using EPiServer.Community.Blog;
using EPiServer.Search;
using EPiServer.Web.Hosting;


namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search
{
    /// <summary>
    /// Control for displaying a search result list.
    /// </summary>
    public partial class SearchResultList : ListControlBase<Framework.Globalization.Globalizations.GeneralGlobalization>
    {
        /// <summary>
        /// Keys are type names from GetSearchFieldItemType, and values are app-relative .ascx
        /// paths. The default comparer makes lookups case-sensitive, and Add throws if two types
        /// yield the same name.
        /// </summary>
        Dictionary<string, string> _typeControlMapping = new Dictionary<string, string>();
        
                                          
        /// <summary>
        /// Process the <see cref="Page.Load" /> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            // The mapping must be filled before binding, because ItemDataBound reads it during
            // listViewResult.DataBind.
            InitTypeControlMapping();
            
            listViewResult.DataSource = Items;
            listViewResult.DataBind();
            base.OnLoad(e);
        }

        /// <summary>
        /// Maps a reference to a type object to a string.
        /// </summary>
        void InitTypeControlMapping()
        {
            // The "~" paths resolve from the application root, so they do not depend on where this
            // control sits.
            _typeControlMapping.Add(GetSearchFieldItemType(typeof(Club)), "~/Templates/UserControls/Search/SearchResultItems/ClubSearchResultItem.ascx");
            _typeControlMapping.Add(GetSearchFieldItemType(typeof(Event)), "~/Templates/UserControls/Search/SearchResultItems/EventSearchResultItem.ascx");
            _typeControlMapping.Add(GetSearchFieldItemType(typeof(EPiServer.Community.ImageGallery.Image)), "~/Templates/UserControls/Search/SearchResultItems/ImageSearchResultItem.ascx");
            _typeControlMapping.Add(GetSearchFieldItemType(typeof(Topic)), "~/Templates/UserControls/Search/SearchResultItems/TopicSearchResultItem.ascx");
            _typeControlMapping.Add(GetSearchFieldItemType(typeof(IUser)), "~/Templates/UserControls/Search/SearchResultItems/UserSearchResultItem.ascx");
            _typeControlMapping.Add(GetSearchFieldItemType(typeof(Entry)), "~/Templates/UserControls/Search/SearchResultItems/EntrySearchResultItem.ascx");
            // A new result type needs an entry here; hits of unmapped types are hidden.
            _typeControlMapping.Add(GetSearchFieldItemType(typeof(IEditorialPage)), "~/Templates/UserControls/Search/SearchResultItems/EditorialSearchResultItem.ascx");
            _typeControlMapping.Add(GetSearchFieldItemType(typeof(VersioningFile)), "~/Templates/UserControls/Search/SearchResultItems/DocumentSearchResultItem.ascx");
        }

        /// <summary>
        /// Process the <see cref="ListView.ItemDataBound" /> event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected void listViewResult_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            // Rows whose data item is not an IndexResponseItem are hidden.
            var item = e.Item.DataItem as IndexResponseItem;
            if (item == null)
            {
                e.Item.Visible = false;
                return;
            }

            var placeHolder = (PlaceHolder)e.Item.FindControl("placeHolderSearchResultItem");
            // The control is loaded before the entity is known; if the entity is null, the control
            // is dropped and the row is hidden.
            var control = GetControl(item.ItemType);            
            var entity = GetEntity(item);
            
            if(control != null && entity != null)
            {                
                control.Item = entity;
                control.DataBind();          
                placeHolder.Controls.Add(control);
            }
            else
            {
                e.Item.Visible = false;
            }
        }

        /// <summary>
        /// Retrieves a SearchResultItemBase object from a string
        /// </summary>
        /// <param name="indexItemType">Type of item to retrieve</param>
        /// <returns>SearchResultItemBase object with a defined type.</returns>
        SearchResultItemBase GetControl(string indexItemType)
        {
            // An unmapped type returns null, which makes ItemDataBound hide the row.
            if(!_typeControlMapping.ContainsKey(indexItemType))
            {
                return null;    
            }
            return (SearchResultItemBase)LoadControl(_typeControlMapping[indexItemType]);
        }

        /// <summary>
        /// Gets the object that a reference points to.
        /// </summary>
        /// <param name="item">Id of object to retrieve</param>
        /// <returns>The object referenced.</returns>
        object GetEntity(IndexResponseItem item)
        {
            Guid itemId;
            // An Id that is not a GUID, such as "123", gives null, so the row is hidden.
            if (Guid.TryParse(item.Id, out itemId))
            {
                // Documents skip the entity-reference lookup and are fetched directly by GUID from
                // DocumentManager.
                if(item.ItemType == GetSearchFieldItemType(typeof(VersioningFile)))
                {
                    return DocumentManager.Instance.GetFile(itemId);         
                }
                
                var reference = EntityProviderHandler.Instance.GetEntityReference(itemId);
                 // A null reference and EntityReference.Empty both count as not found.
                 if (reference == null || reference == EntityReference.Empty)
                {
                    return null;
                }
                // The provider is chosen by the reference's Type; with no provider for that type,
                // the method returns null.
                var provider = EntityProviderHandler.Instance.GetEntityProvider(reference.Type);
                if(provider == null)
                {
                    return null;    
                }
                // The instance is loaded by the reference's own Type and ID, not by the GUID from
                // the index.
                return provider.GetEntityInstance(reference.Type, reference.ID);
            }
            return null;
        }
        string GetSearchFieldItemType(Type type)
        {
            return EntityProviderHandler.Instance.GetTypeName(type);
        }
    }
}
