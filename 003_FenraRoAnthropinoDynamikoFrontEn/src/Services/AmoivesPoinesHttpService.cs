/*
 * Specializes the generic CRUD HTTP service for AmoiviPoiniDto records with Int32 keys, adding
 * only its route.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using AmoiviPoiniDto = FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel.AmoiviPoiniDto;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class AmoivesPoinesHttpService : CrudHttpService<AmoiviPoiniDto, Int32> {
	public AmoivesPoinesHttpService(CrudHttpClient http
	                               ,IServiceProvider serviceProvider)
	: base(http, serviceProvider) {
		// Assigned after the base constructor has run.
		baseUrl = "/api/AmoivesPoines";
	}
} // class AmoivesPoinesHttpService
