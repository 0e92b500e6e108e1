<%@ Application Language="C#" Inherits="asax.easypack.Global" %>
