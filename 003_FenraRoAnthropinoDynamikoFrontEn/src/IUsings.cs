global using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Provider;
global using FenraRo.AnthropinoDynamiko.Services.Auth;
global using System.ComponentModel;
