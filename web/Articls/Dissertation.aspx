<%@ Page Language="C#" Inherits="Articls_Dissertation" %>
