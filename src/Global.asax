<%@ Application Inherits="KendoDropdownBooleanBug.MvcApplication" %>
