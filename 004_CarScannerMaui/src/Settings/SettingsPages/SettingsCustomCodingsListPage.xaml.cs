/*
 * Shows custom coding templates in a list alongside action rows for adding, clearing, importing
 * and exporting them. The action rows are SettingsAction objects built on the first navigation and
 * kept in fields, so the import and export buttons run the same objects. A tap runs the selected
 * action, but without permission adding is refused once three codings exist. A long press offers
 * remove, copy and share. Import parses each text line into a template and stores it, and export
 * writes each stored template as one line to a temporary file. OnNavigatedTo must run before
 * either button is used, because only then are the action fields set.
 */
using System.Text;
using CarScannerMaui.Coding;
using CarScannerMaui.Input;
using CarScannerMaui.Outputs;
using CarScannerMaui.Requisites;
using CarScannerMaui.Settings;
using CarScannerMaui.Settings.UI;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class SettingsCustomCodingsListPage : ContentPage
{
	/// <summary>
	/// These stay null until OnNavigatedTo calls DeleteAllCustomCoding. importF being null is what
	/// tells OnNavigatedTo the actions have not been built yet.
	/// </summary>
	private SettingsAction? deleteAllCustomCoding;
	private SettingsAction? importF;
	private SettingsAction? exportF;
	private SettingsAction? customNewCoding;

	// ==================================================================================================================================================

	public SettingsCustomCodingsListPage()
	{
		InitializeComponent();
	}

	protected override void OnNavigatedTo(NavigatedToEventArgs args)
	{
		base.OnNavigatedTo(args);

		Model = me.Get<CustomCodingsListViewModel>(SettingsList.ItemSourceProperty)!;

		// The add, clear, import and export actions are built once, so the import and export
		// buttons find them.
		if (importF == null)
		{
			DeleteAllCustomCoding();
			// DeleteAllCustomCoding calls AddNewCustomCoding, so customNewCoding is set by this
			// point. Inserting it at index 0 puts the add row above everything else, while the
			// other three actions were appended at the end.
			Model.Source.Insert(0, customNewCoding!);
		}

		Title = SharedSettingsUtilsMaui.GetTabName(me.GetBindingProperty(PageTab.TabNameProperty));
	}

	// ==================================================================================================================================================

	protected override void OnSizeAllocated(double width, double height)
	{
		// Both buttons get 70% of the page width. For example, a width of 400 gives a request of
		// 280.
		var widthRequest = width * 0.7;

		btnImportFromFile.Set(JoinProperty.WidthRequestProperty, widthRequest);
		btnExportAsFile.Set(JoinProperty.WidthRequestProperty, widthRequest);

		base.OnSizeAllocated(width, height);
	}

	// ==================================================================================================================================================

	private void DeleteAllCustomCoding()
	{
		// Despite its name, this method builds all four actions. It stores them in the fields and
		// appends clear, import and export to Model.Source in that order.
		var delAll = new SettingsAction()
		{
			BindingContext = SettingsHub.HubInternal, Name = Strings.Clear_All_Custom_Codings_Action,
			Dest = ActionDestinations.Document, SourceType = typeof(CustomizableCodingTemplate), Source = [],
			Action = new(async o =>
			{
				// The prompt's FormatMessageValue1 placeholder is replaced by the action name.
				// ConfigureAwait(true) keeps the continuation on the UI context, which matters
				// because Model.Source is changed afterwards.
				var confirm = await DisplayAlertAsync(XAML.Confirm, Strings.AskForAction1.Replace(Strings.CharNewLine,
					Strings.CharSpace).Replace(Strings.FormatMessageValue1, Strings.Clear_All_Custom_Codings_Action),
					XAML.Yes, XAML.No).ConfigureAwait(true);

				if (confirm)
				{
					// Every stored template is removed, then the codings in Source are refilled from a
					// fresh load, so the list shows only what the store still holds.
					var codings = await CustomizableCodingTemplate.Load(true).ToObservableCollection().ConfigureAwait(true);

					foreach (var coding in codings)
					{
						CustomizableCodingTemplate.Remove(coding);
					}

					// Only the codings leave the list; its actions stay.
					foreach (var shown in Model.Source.OfType<CustomizableCodingTemplate>().ToList()) Model.Source.Remove(shown);
					Model.Source.AddRange(await CustomizableCodingTemplate.Load(true).ConfigureAwait(true));

					// The toast is shown after every confirmed clear, whatever the reload
					// returned.
					Toast.SendToastRequest(Strings.SuccessDeleteAll);
				}
			})
		};

		var fromFile = new SettingsAction()
		{
			BindingContext = SettingsHub.HubInternal, Name = Strings.elm327_import_from_file,
			Dest = ActionDestinations.Document, SourceType = typeof(CustomizableCodingTemplate), Source = [],
			Action = new(async o =>
			{
				var confirm = await DisplayAlertAsync(XAML.Confirm, Strings.AskForAction1.Replace(Strings.CharNewLine,
					Strings.CharSpace).Replace(Strings.FormatMessageValue1, Strings.elm327_import_from_file),
					XAML.Yes, XAML.No).ConfigureAwait(true);

				if (confirm)
				{
					// Each line of data is handled on its own. A line that TextInput accepts
					// becomes a new template, which is validated if it is an IInputVerifier, reset
					// to its default template values, written to the stored collection and
					// appended to the list. Rejected lines are skipped without notice, and empty
					// or whitespace data adds nothing.
					void IsReady(string data)
					{
						if (!string.IsNullOrWhiteSpace(data))
						{
							var sr = new StringReader(data);

							while (sr.ReadLine() is string line)
							{
								var coding = new CustomizableCodingTemplate();
								if (TextInput.TryApplyValueFromString(coding, line))
								{
									(coding as IInputVerifier)?.ValidateValues();

									coding.ResetToDefaultTemplateValues(true);

									CustomizableCodingTemplate.UpdateCollection(coding);

									Model.Source.Add(coding);
								}
							}
						}
					}

					// The picked file is used only if it exists and is smaller than
					// BUFFER_DATA_MAX_SIZE. A null, missing or oversized file falls through to the
					// external picker, if one is registered with DependencyService.
					var file = await Paths.FilePick("txt").ConfigureAwait(true);

					if (file != null && file.Exists && file.Length < Consts.BUFFER_DATA_MAX_SIZE)
					{
						var bytes = file.ReadAllBytes();

						// An empty file imports nothing but still shows the completion toast.
						if (bytes.Length > 0)
						{
						    IsReady(bytes.DefaultOrCombinedToString());
						}

						Toast.SendToastRequest(Strings.message_process_complete);
					}
					else
					{
						if (DependencyService.Get<IFilePicker>() is IFilePicker fp)
						{
							// On this path, the toast appears only when the external picker
							// returns a non-empty result.
							if (await fp.OpenExternalFilePicker() is var result && result != null && result.Length > 0)
							{
								IsReady(result.DefaultOrCombinedToString());

								Toast.SendToastRequest(Strings.message_process_complete);
							}
						}
					}
				}
			})
		};

		var forExport = new SettingsAction()
		{
			BindingContext = SettingsHub.HubInternal, Name = Strings.elm327_export_as_file,
			Dest = ActionDestinations.Screen, SourceType = typeof(string), Source = [],
			Action = new(async o =>
			{
				var confirm = await DisplayAlertAsync(XAML.Confirm, Strings.AskForAction1.Replace(Strings.CharNewLine,
                    Strings.CharSpace).Replace(Strings.FormatMessageValue1, Strings.elm327_export_as_file),
                    XAML.Yes, XAML.No).ConfigureAwait(true);

				if (confirm)
				{
					var stringBuilder = new StringBuilder();

					// Export reads the store rather than the list. Each coding that TextInput can
					// turn into a string becomes one line, in the same line form that the import
					// loop parses.
					var codings = await CustomizableCodingTemplate.Load(true).ConfigureAwait(true);

					foreach (var coding in codings)
					{
						if (TextInput.TryReadValueAsString(coding, out var line))
						{
							stringBuilder.AppendLine(line);
						}
					}

					// When no coding could be written, nothing is saved and no toast is shown.
					if (stringBuilder.Length > 0)
					{
						await generics.SaveActionAsTemporalFile(stringBuilder.ToString()).ConfigureAwait(false);

						Toast.SendToastRequest(Strings.message_process_complete);
					}
				}
			})
		};

		deleteAllCustomCoding = delAll;

		importF = fromFile;
		exportF = forExport;

		// This only builds customNewCoding and does not add it. OnNavigatedTo inserts it at the
		// top of the list.
		AddNewCustomCoding();

		Model.Source.Add(deleteAllCustomCoding);
		Model.Source.Add(importF);
		Model.Source.Add(exportF);
	}

	// ==================================================================================================================================================

	public CustomCodingsListViewModel Model { get; private set; } = null!;

	// ==================================================================================================================================================

	private void AddNewCustomCoding()
	{
		// Each model attribute whose ContainedProperty is SecondArg becomes one "s{Index}:
		// {Helper}" entry, sorted by Index and joined with FormatMessageValue4. For example,
		// attributes with indexes 2 and 1 give the s1 entry first, then s2.
		var desc = $@"{(from extClass in EntryExtension.GetAllModelsCollection()
						where extClass.Attribute.ContainedProperty.Equals(nameof(CustomizableCodingTemplate.SecondArg))
						orderby extClass.Attribute.Index
						select $@"s{extClass.Attribute.Index}: {extClass.Attribute.Helper}").Join(Strings.FormatMessageValue4)}";

		var customCoding = new SettingsAction()
		{
			BindingContextAsItemSource = Items.NoSources, BindingContext = SettingsHub.HubInternal,
			Name = Strings.custom_codings_add_new_action, Description = desc, Dest = ActionDestinations.Screen,
			SourceType = typeof(CustomizableCodingTemplate), Source = [new CustomizableCodingTemplate()],
			Action = new(async o =>
			{
				// The single blank template in Source serves as a prototype, and only its clone is
				// edited, so the prototype stays blank. Nothing happens unless the clone is an
				// IKeyHolder of the same runtime type as the original.
				if (o.First() is ICloneable iClone && iClone.Clone() is IKeyHolder item && item.GetType().EqualsTo(iClone.GetType()))
				{
					var back = await generics.CreateModalPage(null, new TextInputPage() { Title = item.Key, Model = item },
						null, false).ConfigureAwait(false);

					// When the modal returns true and the freshly loaded store contains the edited
					// item, TemporalImport receives the item and the first stored coding equal to
					// it.
					if (back && await CustomizableCodingTemplate.Load().ConfigureAwait(false) is var coding
						&& coding.AnyContained(item, false, true))
					{
						Entries.TemporalImport(item, coding.FirstOrDefault(x => x.EqualsTo(item)));
					}

					var intervalCoding = SettingsHub.HubInternal.CustomCodingsInterval;

					// Two EditCustomResponse requests are sent in order: first with the configured
					// CustomCodingsInterval as scope, then with EditResponse.Save.
					await SpecialCommands.SpecialRequest(command: SpecialCommands.EditCustomResponse,
						scope: intervalCoding).ConfigureAwait(false);

					await SpecialCommands.SpecialRequest(command: SpecialCommands.EditCustomResponse,
						scope: EditResponse.Save).ConfigureAwait(false);

					// The earlier ConfigureAwait(false) calls may have left the UI thread, so the
					// description update is run on the main thread. It finds the add row by
					// matching the name of customNewCoding.
					await ShellPage.Instance.RunOnMainThread(new(() =>
					{
						if (Model.Source.FirstOrDefault(q => q is SettingsAction sa
							&& sa.Name.Equals(customNewCoding?.Name)) is SettingsAction act)
						{
							act.Description = desc;
						}
					})).ConfigureAwait(false);

					SDebug.Print(Log.DebugPrint_ItemAdded, String.Join(Strings.FormatMessageValue1, Strings.custom_codings_add_new_action));
				}
			}, t =>
			{
				t.RegisterHeader(Strings.Action_NewStandalone, Strings.custom_codings_add_new_action);
			})
		};

		customNewCoding = customCoding;
	}

	// ==================================================================================================================================================

	private void SettingsAction_Tapped(object sender, EventArgs e)
	{
		cv.TaskWhenUnlocked(async () =>
		{
			if (cv.SelectedItem is SettingsAction act)
			{
				var pass = true;

				if (act.Equals(customNewCoding))
				{
					// Without CustomCodingsPermission, adding is refused once Source holds three or
					// more custom codings. With the permission, it is always allowed.
					pass = !(!SettingsHub.HubInternal.CustomCodingsPermission.PermissionGranted()
						&& Model.Source.Count(x => x is CustomizableCodingTemplate) >= 3);
				}

				if (pass)
				{
					// Every action other than the add action runs here unchecked, and the add
					// action runs here once the limit check passes.
					await generics.Execute(act).ConfigureAwait(true);
				}
				else
				{
					await DisplayAlertAsync(XAML.Warning, String.Format(Strings.permission_restricted_3, Environment.MachineName),
						XAML.OK).ConfigureAwait(true);
				}
			}
			return true;
		}, true);
	}

	/// <summary>
	/// A long press acts on the pressed row: it becomes the selection (without the tap's action) that SettingsAction_LongPressed reads.
	/// A stored coding's row is handed on as an action holding that coding, as the add action holds its prototype.
	/// </summary>
	private void Row_LongPressed(object sender, EventArgs e)
	{
		var row = (sender as BindableObject)?.BindingContext;
		cv.SelectionChanged -= SettingsAction_Tapped;
		cv.SelectedItem = row is CustomizableCodingTemplate coding ? new SettingsAction()
		{
			BindingContext = SettingsHub.HubInternal, Name = coding.Key, SourceType = typeof(CustomizableCodingTemplate), Source = [coding]
		} : row;
		cv.SelectionChanged += SettingsAction_Tapped;
		SettingsAction_LongPressed(sender, e);
	}

	private void SettingsAction_LongPressed(object sender, EventArgs e)
	{
		cv.TaskWhenUnlocked(async () =>
		{
			// The menu opens only when the selection's Source holds a non-default
			// CustomizableCodingTemplate and SourceType is an object model type. The clear, import
			// and export rows have empty sources, so a long press on them does nothing.
			if (cv.SelectedItem is SettingsAction act && act.Source.AnyAndNotNull(true)
				&& act.Source.Any(x => act.SourceType?.IsObjectModelType() == true && x is CustomizableCodingTemplate cct && !cct.Default))
			{
				// Each uncommitted template that equals the chosen coding is removed from both the
				// store and the list. So is each default template whose DefaultTemplateFor matches
				// the chosen coding's.
				void RemoveWhere(SettingsAction choice)
				{
					var collection = Model.UncommittedCollection.Where(x => (x is CustomizableCodingTemplate cct)
						&& ((cct.Default && cct.DefaultTemplateFor == (choice.Source[0] as CustomizableCodingTemplate)?.DefaultTemplateFor)
						|| cct.Equals(choice.Source[0]))).AsCollection<CustomizableCodingTemplate>();

					foreach (var coding in collection)
					{
						CustomizableCodingTemplate.Remove(coding);

						Model.Source.Remove(coding);
					}
				}

				var action = new SettingsAction()
				{
					BindingContext = SettingsHub.HubInternal, Name = Strings.Action_Remove, Dest = ActionDestinations.Screen,
					Action = new(o => RemoveWhere(o.First() as SettingsAction), t => t.RegisterHeader("You"))
				};

				var buttonOne = string.Format(Strings.action_edit_coding, Strings.title_copy);
				var buttonTwo = string.Format(Strings.action_edit_coding, Strings.title_share);

				// Any answer other than remove, copy or share, including cancel, leads to no
				// action.
				if (await DisplayActionSheetAsync(Strings.custom_codings_available_mode, XAML.Cancel, null, Strings.Action_Remove,
					buttonOne, buttonTwo, XAML.Options, SharedSettingsUtilsMaui.PickedTabName).OnUiThread() is string answer)
				{
					if (answer.EqualsTo(Strings.Action_Remove))
					{
						// The remove action's source is the selected action, so RemoveWhere
						// receives act through o.First() and reads the coding from act.Source[0].
						action.Source = [act];

						await generics.Execute(action).ConfigureAwait(true);
					}
					else
					if (answer.EqualsTo(buttonOne) || answer.EqualsTo(buttonTwo))
					{
						var desc = $@"{(from extClass in EntryExtension.GetAllModelsCollection()
										where extClass.Attribute.ContainedProperty.Equals(nameof(CustomizableCodingTemplate.SecondArg))
										orderby extClass.Attribute.Index
										select $@"s{extClass.Attribute.Index}: {extClass.Attribute.Helper}").Join(Strings.FormatMessageValue4)}";

						// This is the list's rows other than the selected coding, taken as a
						// template collection and reordered and reinserted further down.
						var collection = Model.Source.Where(x => act.Source.Contains(x) == false).AsCollection<CustomizableCodingTemplate>();

						// A possible coding is kept if it has a string description and an
						// uncommitted default template's DefaultTemplateFor contains it. It is
						// also kept if its section holds an uncommitted non-default template, or
						// any coding from generics.CodingsSource.
						var possible = from coding in SettingsHub.HubInternal.CustomCodingsPossible
									   join customE in Entries.SectionsSource on coding equals customE where coding.DataToDisplayInDescription is string
										&& Model.UncommittedCollection is var uncommitted && uncommitted.Any(x => x is CustomizableCodingTemplate cct && cct.Default
											&& coding.ContainedIn(cct.DefaultTemplateFor)) || Model.UncommittedCollection.Any(x => x is CustomizableCodingTemplate cct
											&& cct.Default == false && customE.Contains(cct)) || generics.CodingsSource.Any(x => customE.Contains
												(x as CustomizableCodingTemplate)) select coding.DataToDisplayInDescription;

						// predesc is empty when no coding qualifies. Otherwise it is the
						// CustomCodingsPossible description followed by the joined list, plus a
						// separator when desc is not empty. postdesc is the second part of
						// customcoding_help_major, split on FormatMessageValue3, followed by desc.
						var predesc = possible.IsNullOrEmpty() ? string.Empty : $@"{SettingsHub.HubInternal.CustomCodingsPossible.Description
							} {Strings.FormatMessageValue1}{Strings.FormatMessageValue4}{possible.Join(Strings.FormatMessageValue4, true)
							}{(desc.IsNullOrEmpty() ? string.Empty : $@"{Strings.FormatMessageValue4}{Strings.FormatMessageValue4}")}";

						var postdesc = desc.IsNullOrEmpty() ? string.Empty : $@"{Strings.customcoding_help_major.Split(Strings.FormatMessageValue3)[1]
							} {Strings.FormatMessageValue1}{Strings.FormatMessageValue4}{desc}";

						// Copy and share build the same action and differ only in the name taken
						// from the chosen button.
						var action_edit = new SettingsAction()
						{
							BindingContextAsItemSource = Items.NoSources,
							BindingContext = SettingsHub.HubInternal, Name = string.Format(Strings.action_edit_coding,
								answer.EqualsTo(buttonOne) ? Strings.title_copy : Strings.title_share),
							Description = $@"{predesc}{postdesc}", Dest = ActionDestinations.Screen,
							SourceType = typeof(CustomizableCodingTemplate), Source = act.Source,
							Action = new(o =>
							{
								// A clone of the coding is edited on a TextInputPage whose
								// UserResponse goes to CustomCoding_OnUserResponse. The navigation
								// request is not awaited here.
								if (o.First() is ICloneable iClone && iClone.Clone() is CustomizableCodingTemplate item)
								{
									var model = new TextInputPage(item) { Title = item.Key };

									model.UserResponse += SettingsHub.Instance.CustomCoding_OnUserResponse;

									ShellPage.Instance.request.NewIntentNavigationRequest<TextInputPage>(new(model));
								}
							}, t =>
							{
								t.RegisterHeader(Strings.Action_SelectModem, act.Name.TrimStart(Strings.CharWhiteSpace));
							})
						};

						await generics.Execute(action_edit).ConfigureAwait(true);

						// The collection is sorted by current position in Model.Source. Any item
						// not found there has index -1 and sorts first.
						collection.Sort((e, f) => Model.Source.IndexOf(e).CompareTo(Model.Source.IndexOf(f)));

						if (Model.Source.IndexOf(act) is int location and >= 0)
						{
							// Templates from the collection that have a DefaultTemplateFor and are
							// not EntryExtension are taken out of every section list.
							Entries.SectionsSource.ForEach(list => list.RemoveWhere(x => x is CustomizableCodingTemplate cct
								&& cct.DefaultTemplateFor is not null && x is not EntryExtension && collection.Contains(x)));

							foreach (var item in collection)
							{
								// Each reinserted template loses its SecondArg and is added to the
								// uncommitted collection if it is not already there.
								item.SecondArg = null;

								if (!Model.UncommittedCollection.Contains(item))
								{
									Model.UncommittedCollection.Add(item);
								}
							}

							// The collection is inserted at the selected row's position. With
							// location 2 and three items, they occupy indexes 2 to 4, and
							// RemoveRange(5, 3) then drops the next three rows. With a single
							// item, nothing is removed.
							Model.Source.InsertRange(location, collection);

							if (collection.Count > 1)
							{
								Model.Source.RemoveRange(location + collection.Count, collection.Count);
							}
						}
					}
				}
			}
			return true;
		}, true);
	}

	// ==================================================================================================================================================

	private async void btnImportFromFile_Tapped(object sender, EventArgs e)
	{
		btnImportFromFile.Set(JoinProperty.IsEnabledProperty, false);

		var confirm = await DisplayAlertAsync(XAML.Confirm, string.Format(Strings.AskForAction1,
			btnImportFromFile.Get<string>(TextButton.TitleProperty)).Replace(Strings.CharNewLine, Strings.CharSpace), XAML.Yes,
			XAML.No).ConfigureAwait(false);

		if (confirm)
		{
			// This runs the same import action as the list row. That action asks for its own
			// confirmation, so the user is prompted twice. importF is set only after OnNavigatedTo
			// has run.
			await importF!.Execute(importF.CommandParameter).ConfigureAwait(false);
		}

		MainThread.BeginInvokeOnMainThread(new(() =>
		{
			btnImportFromFile.Set(JoinProperty.IsEnabledProperty, true);
		}));
	}

	private async void btnExportAsFile_Tapped(object sender, EventArgs e)
	{
		btnExportAsFile.Set(JoinProperty.IsEnabledProperty, false);

		var confirm = await DisplayAlertAsync(XAML.Confirm, string.Format(Strings.AskForAction1,
			btnExportAsFile.Get<string>(TextButton.TitleProperty)).Replace(Strings.CharNewLine, Strings.CharSpace), XAML.Yes,
			XAML.No).ConfigureAwait(false);

		if (confirm)
		{
			await exportF!.Execute(exportF.CommandParameter).ConfigureAwait(false);
		}

		// The re-enable is posted to the main thread because the awaits use ConfigureAwait(false).
		// It runs whether or not the export was confirmed.
		MainThread.BeginInvokeOnMainThread(new(() =>
		{
			btnExportAsFile.Set(JoinProperty.IsEnabledProperty, true);
		}));
	}

	// ==================================================================================================================================================

}
