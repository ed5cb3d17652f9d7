/*
 * Registers the single forum topic page type, mapped to SingleTopic.aspx. It derives from
 * ContentDisplayPage closed over Topic and adds nothing of its own.
 */
using System;
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes;
using EPiServer.Community.Forum;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Forum
{
   [PageTypeAttribute(
      Name = "Forum - Single topic",
      Filename = "/Templates/Pages/Protected/Forum/SingleTopic.aspx")]
    public class SingleTopicPageType : ContentDisplayPage<Topic> { 
    }
}
