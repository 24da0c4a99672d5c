<%@ Application Language="C#" Inherits="ADEInterfaceAPI.WebApiApplication" %>
