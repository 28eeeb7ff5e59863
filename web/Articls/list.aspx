<%@ Page Language="C#" Inherits="Articls_list" %>
