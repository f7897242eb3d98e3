global using System.ComponentModel;
