<%@ Page Language="C#" Inherits="Articls_show" %>
