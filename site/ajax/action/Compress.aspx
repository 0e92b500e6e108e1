<%@ Page Language="C#" AutoEventWireup="false" Inherits="aspx.easypack.ajax.action.Compress" %>
