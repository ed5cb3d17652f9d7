<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.ClubPageTreeContentPage" %>
