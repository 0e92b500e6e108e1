<%@ Page Language="C#" AutoEventWireup="false" Inherits="aspx.easypack.ajax.view.FileList" %>
