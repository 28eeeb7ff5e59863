<%@ Page Language="C#" Inherits="Articls_Default" %>
