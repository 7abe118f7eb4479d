/*
 * Main window of a multi-document text editor. It hosts syntax-editor document windows in a
 * docking site, alongside a file tree, search, error list, outline and property grid panes. The
 * constructor restores saved window bounds, opens one blank document, binds application commands
 * and key gestures, and opens any file named on the command line. Files reach the editor through
 * OpenFile, which reuses an open window with the same path, or through OpenDocumentWindow, which
 * creates a window and gives it callbacks for outline, error list and search updates. When the
 * primary document changes, UpdateUIContext moves editor event hooks to the new editor and
 * refreshes the status bar, outline and error list.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Grids;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Primitives;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Text.Parsing.LLParser.Implementation;
using ActiproSoftware.Text.Searching;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation;
using Microsoft.Win32;
using BrabeZo.Properties;

namespace BrabeZo {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {
		/// <summary>
		/// Registered as a WPF dependency property so it can be bound from XAML; it defaults to
		/// true.
		/// </summary>
		public static readonly DependencyProperty IsWindowActivationEventOutputEnabledProperty = DependencyProperty.Register(
			"IsWindowActivationEventOutputEnabled", typeof(bool), typeof(MainWindow), new PropertyMetadata(true));

		/// <summary>
		/// Registered the same way as the activation flag, but it defaults to false.
		/// </summary>
		public static readonly DependencyProperty IsWindowRegistrationEventOutputEnabledProperty = DependencyProperty.Register(
			"IsWindowRegistrationEventOutputEnabled", typeof(bool), typeof(MainWindow), new PropertyMetadata(false));

        /// <summary>
        /// Counter for naming untitled documents. It is incremented before use, so the first
        /// untitled document is named default1 plus the extension.
        /// </summary>
        int DocumentWindow_Count = 0;
        /// <summary>
        /// Root node of the file tree. Tree_OnItemExpanding compares against it to choose between
        /// LoadDrives and LoadChildren.
        /// </summary>
        FileTreeNode Tree_RootItem;

        public MainWindow( ) {
            InitializeComponent( );

            // Any exception while reading or applying the saved bounds is swallowed, so the window
            // keeps its XAML size and position.
            try {
                Rect rect = Settings.Default.MainRestoreBounds;
                // The state is set to Normal first so Left, Top, Width and Height apply to the
                // restored rectangle. The saved state, such as Maximized, is applied afterwards.
                this.WindowState = WindowState.Normal;
                this.Left = rect.Left;
                this.Top = rect.Top;
                this.Width = rect.Width;
                this.Height = rect.Height;
                this.WindowState = Settings.Default.MainWindowState;
            }
            catch {
            }

            // Stored before the title is built and before the background update check compares
            // against it.
            AppInfo.AppVersion = Assembly.GetExecutingAssembly().GetName().Version;
            // Opens one untitled document at startup. The "*.ps" pattern becomes the ".ps"
            // extension in OpenDocumentWindow.
            OpenDocumentWindow(@"*.ps", null, null);
            Settings.Default.Title = "BrabeZo";
            Title = Settings.Default.Title + @" v" + AppInfo.AppVersion.ToString(2);

            // The startup check runs on its own thread so the window is not held up by network
            // access. It passes no argument, so it stays silent unless an update is found.
            if( Settings.Default.CheckUpdateStartUp ) {
                ( new Thread( ( ) => CheckUpdates( ) ) ).Start(  );
            }

            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.New, this.NewButtonClickCommand));
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Open, this.OpenButtonClickCommand));
            // Recent-file menu clicks go through OpenFile, so a file that is already open is only
            // reactivated.
            this.recentFiles.MenuClick += (sender, e) => OpenFile(e.Filepath);

            // Print and print preview share CanExecute, so they are enabled only while the active
            // docking window is an editor window.
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Print, this.PrintButtonClickCommand, CanExecute));
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.PrintPreview, this.PrintPreviewButtonClickCommand, CanExecute));

            // Save has its own rule in CanExecuteSave. Save As uses the shared CanExecute rule.
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Save, this.SaveButtonClickCommand, this.CanExecuteSave));
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.SaveAs, this.SaveAsButtonClickCommand, CanExecute));

            // Ctrl+D opens the folder of the current file. CanExecuteOpenDirectory disables it
            // when the file name has no directory part.
            this.CommandBindings.Add(new CommandBinding(BrabeZo.Commands.OpenWorkDirectoryCommand, this.OpenWorkDirectoryCommand, this.CanExecuteOpenDirectory));
            this.InputBindings.Add(new InputBinding(BrabeZo.Commands.OpenWorkDirectoryCommand, new KeyGesture(Key.D, ModifierKeys.Control)));

            // Ctrl+F seeds the find pane from the editor and brings the search window forward.
            this.CommandBindings.Add(new CommandBinding(BrabeZo.Commands.FindReplaceCommand, this.FindReplaceCommand));
            this.InputBindings.Add(new InputBinding(BrabeZo.Commands.FindReplaceCommand, new KeyGesture(Key.F, ModifierKeys.Control)));

            this.CommandBindings.Add(new CommandBinding(BrabeZo.Commands.RegisterCommand, Register_Executed));
            this.CommandBindings.Add(new CommandBinding(BrabeZo.Commands.CheckUpdateCommand, CheckUpdates_Executed));

            // Clear the saved time
            this.CommandBindings.Add(new CommandBinding(BrabeZo.Commands.ClearSavedTimeCommand, ClearSavedTime_Executed));
            // Ctrl+0 clears the LoginUser setting, which MainWindow_Closing writes on every close.
            this.InputBindings.Add(new InputBinding(BrabeZo.Commands.ClearSavedTimeCommand, new KeyGesture(Key.D0, ModifierKeys.Control)));

            // Create the root item and set it on the tree
            Tree_RootItem = new FileTreeNode();
            // The root is labeled Project. Its children are filled lazily by Tree_OnItemExpanding,
            // which sends the root to LoadDrives.
            Tree_RootItem.Name = @"Project";
            fileTree.RootItem = Tree_RootItem;
            Tree_RootItem.IsExpanded = true;

            // Register fonts and colors
            DisplayItemClassificationTypeProvider classificationTypeProvider = new DisplayItemClassificationTypeProvider();
            // Registers the classification types and their styles. This must run before the
            // registry lookup below, which indexes by the DelimiterMatching type.
            classificationTypeProvider.RegisterAll();

            // Style the delimiter matching highlighter
            AmbientHighlightingStyleRegistry.Instance[classificationTypeProvider.DelimiterMatching].Background = Brushes.DarkRed;

            // GetCommandLineArgs puts the executable path at index 0, so args[1] is the first real
            // argument. Only that one argument is opened.
            string[] args = System.Environment.GetCommandLineArgs();
            if (args.Length > 1) {            
                OpenFile(args[1]);
            }
        }

        /// <summary>
        /// CLR wrapper over the dependency property so XAML bindings and code read the same stored
        /// value.
        /// </summary>
        public bool IsWindowActivationEventOutputEnabled {
            get {
                return (bool)GetValue(IsWindowActivationEventOutputEnabledProperty);
            }
            set {
                SetValue(IsWindowActivationEventOutputEnabledProperty, value);
            }
        }

        /// <summary>
        /// CLR wrapper over the registration-output dependency property.
        /// </summary>
        public bool IsWindowRegistrationEventOutputEnabled {
            get {
                return (bool)GetValue(IsWindowRegistrationEventOutputEnabledProperty);
            }
            set {
                SetValue(IsWindowRegistrationEventOutputEnabledProperty, value);
            }
        }

        /// <summary>
        /// A check started from the menu passes true, so the user gets a message in every outcome,
        /// including "up to date" and "unavailable".
        /// </summary>
        void CheckUpdates_Executed(object sender, RoutedEventArgs e) {
            CheckUpdates(true);
        }

        /// <summary>
        /// Setting Owner ties the modal dialog to this window, and ShowDialog blocks until it
        /// closes.
        /// </summary>
        void Register_Executed(object sender, ExecutedRoutedEventArgs e) {
            Register register = new Register();
            register.Owner = this;
            register.ShowDialog();
        }

        /// <summary>
        /// Clears the value and persists it at once. The closing handler overwrites it again on the
        /// next exit.
        /// </summary>
        void ClearSavedTime_Executed(object sender, RoutedEventArgs e) {
            Settings.Default.LoginUser = string.Empty;
            Settings.Default.Save();
        }
 
        /// <summary>
        /// Shared by MainWindow_Closing and WindowsClosing. It returns Cancel, and sets Cancel on
        /// whichever event-argument type e is, when the user picks Cancel or when the chosen save
        /// fails. Otherwise it returns None and closing goes on. For example, if the user answers
        /// Yes but dismisses the Save As dialog, SaveDocument returns false and the close is
        /// cancelled.
        /// </summary>
        MessageBoxResult PromptOnCloseOfModifiedDocument(EditorDocumentWindow window, EventArgs e) {
            // e is a DockingWindowsEventArgs when closing docking windows, or a plain
            // CancelEventArgs when the main window closes. Both casts are tried so the matching
            // one can be cancelled.
            DockingWindowsEventArgs dwArgs = e as DockingWindowsEventArgs;
            CancelEventArgs cArgs = e as CancelEventArgs;

            // Get the document
            if (window != null) {
                DocumentData documentData = window.DataContext as DocumentData;
                // Only documents flagged as modified get a prompt. A window whose DataContext is
                // not a DocumentData falls through to None.
                if ((documentData != null) && (documentData.IsModified == true)) {
                    switch (MessageBox.Show("Save changes to " + documentData.Title + "?", Settings.Default.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation)) {
                        case MessageBoxResult.No:
                            // No discards the changes and lets the close continue.
                            break;
                        case MessageBoxResult.Yes:
                            // SaveDocument also returns false on a repeated event, a cancelled
                            // Save As dialog or a write error. Each of these is treated like
                            // Cancel.
                            if (!SaveDocument(window)) { // false == fail
                                if (dwArgs == null) {
                                    cArgs.Cancel = true;
                                }
                                else {
                                    dwArgs.Cancel = true;
                                }
                                return MessageBoxResult.Cancel;
                            }
                            break;
                        case MessageBoxResult.Cancel:
                            if (dwArgs == null) {
                                cArgs.Cancel = true;
                            }
                            else {
                                dwArgs.Cancel = true;
                            }
                            return MessageBoxResult.Cancel;
                    }
                }
            }
            // None tells the caller that this window may close.
            return MessageBoxResult.None;
        }

        void MainWindow_Closing(object sender, CancelEventArgs e) {
            // Bounds and state are saved before any document is prompted, so they persist even if
            // the close is cancelled. RestoreBounds gives the normal-state rectangle even while
            // maximized.
            Settings.Default.MainRestoreBounds = RestoreBounds;
            Settings.Default.MainWindowState = WindowState;
            // Records the closing time as an encrypted UTC timestamp string through
            // AppInfo.Encryption.
            Settings.Default.LoginUser = AppInfo.Encryption(DateTime.UtcNow.ToString("yyyy/MM/dd hh:mm:ss"));
            Settings.Default.Save();

            // Ask about saving modified documents
            foreach (DocumentWindow documentWindow in dockSite.DocumentWindows) {
                // Prompting stops at the first cancel. e.Cancel is already set by then, so the
                // window stays open and the remaining documents are not asked about.
                if (PromptOnCloseOfModifiedDocument(documentWindow as EditorDocumentWindow, e) == MessageBoxResult.Cancel) {
                    break;  // if one save is canceled
                }
            }

        }

		/// <summary>
		/// Opens a new document window.
		/// </summary>
		private void OpenDocumentWindow(string ext, string fileName, string strContent) {
            // Open the document window
			EditorDocumentWindow documentWindow;
			
            // When a file name is given, its text is read if the file exists. A read error is
            // shown and no window is created. A null name means a new untitled document.
            if (fileName != null) {
                try {
                    // If the file exists, read from it
                    if (System.IO.File.Exists(fileName)) {
                        // Text read from disk replaces strContent. OpenFile passes an empty string
                        // for this reason.
                        strContent = System.IO.File.ReadAllText(fileName);
                    }
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
            }
            else {
				// Builds the untitled name: "*.ps" is trimmed of '*' and lower-cased to ".ps", so
				// with the counter at 3 the name is "default3.ps". The name has no directory,
				// which CanExecuteSave uses to keep Save enabled.
				fileName = string.Format("default{0}{1}", ++DocumentWindow_Count, ext.TrimStart('*').ToLowerInvariant());
            }

            // The DocumentData carries the three callbacks, so the editor window can push outline,
            // error list and search changes back to the panes of this window.
            documentWindow = new EditorDocumentWindow(new DocumentData() {
                                                                              FileName = fileName,
                                                                              NotifyDocumentOutlineUpdated = NotifyDocumentOutlineUpdated,
                                                                              NotifyErrorListUpdated = NotifyErrorListUpdated,
                                                                              NotifySearchAction = NotifyEditorViewSearch
                                                                          }, strContent);

            // Adding the window to DocumentWindows places it in the dock site. Activate then
            // brings it to the front.
            dockSite.DocumentWindows.Add(documentWindow);

            // Activate the document window
            documentWindow.Activate();
        }

		#region Document Window and File Opening Methods

		/// <summary>
		/// Fires when the dock site's primary document changes. It refreshes every pane that
		/// follows the current document.
		/// </summary>
		void PrimaryDocumentChanged(object sender, DockingWindowEventArgs e) {
            UpdateUIContext();
		}

        /// <summary>
        /// The windows in e are prompted in turn. The first cancel sets e.Cancel for the whole
        /// batch and stops further prompts.
        /// </summary>
        void WindowsClosing(object sender, DockingWindowsEventArgs e) {
            // Ask about saving modified documents
            foreach (DockingWindow window in e.Windows) {
                if (PromptOnCloseOfModifiedDocument(window as EditorDocumentWindow, e) == MessageBoxResult.Cancel) {
                    break;  // if one save is canceled
                }
            }
        }
        
        /// <summary>
        /// A file node opens in the editor, and e.Cancel suppresses the tree's own default action.
        /// Folder nodes keep the default behavior.
        /// </summary>
        void Tree_ItemDefaultActionExecuting(object sender, TreeListBoxItemEventArgs e) {
            FileTreeNode item = e.Item as FileTreeNode;
            if (item != null && item.IsFile == true) {
                e.Cancel = true;
                OpenFile(item.Path);
            }
        }

        /// <summary>
        /// Maps a double click in the search results text to a result and selects its text in the
        /// editor that produced the results.
        /// </summary>
        void Results_OnMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            // Both DataContexts are set by NotifyEditorViewSearch. Before any search they are null
            // and the click is ignored.
            SyntaxEditor syntaxEditor = this.searchResultsWindow.DataContext as SyntaxEditor;
            ISearchResultSet resultSet = this.searchResultsText.DataContext as ISearchResultSet;
            if (syntaxEditor == null || resultSet == null)
                return;

            // The true argument snaps to the nearest character, so a click past the end of a line
            // still gives an index.
            int charIndex = searchResultsText.GetCharacterIndexFromPoint(e.GetPosition(this.searchResultsText), true);
            TextSnapshotRange range;

            int lineIndex = searchResultsText.GetLineIndexFromCharacterIndex(charIndex) - 1;

            if (lineIndex >= 0 && lineIndex < resultSet.Results.Count) {
                ISearchResult result = resultSet.Results[lineIndex];
                range = result.ReplaceSnapshotRange;
                // After a replace the replacement range may have been deleted, so the original
                // find range is used instead. Either range is translated to the current snapshot,
                // so later edits shift the selection with the text.
                if (range.IsDeleted) {
                    syntaxEditor.ActiveView.Selection.SelectRange(result.FindSnapshotRange.TranslateTo(syntaxEditor.ActiveView.CurrentSnapshot,
                                                                 TextRangeTrackingModes.Default).TextRange);
                } else {
                    syntaxEditor.ActiveView.Selection.SelectRange(result.ReplaceSnapshotRange.TranslateTo(syntaxEditor.ActiveView.CurrentSnapshot,
                                                                 TextRangeTrackingModes.Default).TextRange);
                }
                syntaxEditor.Focus();
            }
        }
        
        /// <summary>
        /// New always creates an untitled .ps document.
        /// </summary>
        void NewButtonClickCommand(object sender, ExecutedRoutedEventArgs e) {
            OpenDocumentWindow("*.ps", null, null);
        }
        
        void OpenButtonClickCommand(object sender, ExecutedRoutedEventArgs e) {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.CheckFileExists = true;
            openFileDialog.Multiselect = false;

            // The dialog starts in the primary document's folder. Untitled names have no
            // directory, so GetDirectoryName gives an empty string and the dialog keeps its
            // default folder.
            if( dockSite.PrimaryDocument != null ) {
                string currentFileDirectory = Path.GetDirectoryName( ( (EditorDocumentWindow)dockSite.PrimaryDocument ).DataContext as DocumentData != null ? ( ( (EditorDocumentWindow)dockSite.PrimaryDocument ).DataContext as DocumentData ).FileName : null );
                if( !string.IsNullOrEmpty( currentFileDirectory ) )
                    openFileDialog.InitialDirectory = currentFileDirectory;
            }
            
            // Any file type can be opened. Only Save As restricts the choice to .ps.
            openFileDialog.Filter = "File Files(*.*)|*.*";

            if (openFileDialog.ShowDialog() == true) {
                OpenFile(openFileDialog.FileName);
            }
        }

		/// <summary>
		/// Common entry point for opening by path, used by the tree, recent files, drag and drop,
		/// the command line and the Open dialog. A file already open is activated instead of opened
		/// twice. A missing file only shows a message.
		/// </summary>
		public void OpenFile(string fileName) {
			// Open and select a file
			if (File.Exists(fileName)) {
				foreach (DocumentWindow window in dockSite.DocumentWindows) {
					// File names are compared ignoring case.
					if (String.Compare((window.DataContext as DocumentData).FileName, fileName, true) == 0) {
						window.Activate();
						return;
					}
				}

				// Content is passed as empty because OpenDocumentWindow reads the file itself.
				OpenDocumentWindow(System.IO.Path.GetExtension(fileName), fileName, string.Empty);

                // The recent list is updated only when a new window is created, not when an open
                // one is reactivated.
                this.recentFiles.InsertFile(fileName);

				return;
			}

			MessageBox.Show(fileName + " does not exist.", this.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
		}

		#endregion

		#region Print Event Handlers

        /// <summary>
        /// Shared by print, print preview and Save As: true only while the active docking window is
        /// an editor window.
        /// </summary>
        void CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = dockSite.ActiveWindow != null && dockSite.ActiveWindow is EditorDocumentWindow;
        }
        
		void PrintButtonClickCommand(object sender, ExecutedRoutedEventArgs e) {
			// Ignore repeated events
			if (AppInfo.IsRepeatedEvent(0.1)) {
				return;
			}

			// Print if there is a document
			if (dockSite.ActiveWindow is EditorDocumentWindow documentWindow) {
				documentWindow.EditorControl.ShowPrintDialog();
			}
		}

		void PrintPreviewButtonClickCommand(object sender, ExecutedRoutedEventArgs e) {
            // Print preview if there is a document
            if (dockSite.ActiveWindow is EditorDocumentWindow documentWindow) {
                documentWindow.EditorControl.ShowPrintPreviewDialog();
			}
		}

		#endregion

		#region Saving Event Handlers

		/// <summary>
		/// Save is enabled when the document is modified or its file name has no directory part.
		/// For example, "default1.ps" gives an empty directory and stays enabled while unmodified,
		/// while an unmodified file under a real folder is disabled.
		/// </summary>
		void CanExecuteSave(object sender, CanExecuteRoutedEventArgs e) {
			if (dockSite.PrimaryDocument != null) {
                // Specify whether an execution is allowed
                var docData = (dockSite.PrimaryDocument as EditorDocumentWindow).DataContext as DocumentData;
                // If docData is null, IsModified compares as not true and GetDirectoryName(null)
                // returns null, so the second test passes and Save is enabled.
                e.CanExecute = ( docData?.IsModified == true || string.IsNullOrEmpty( Path.GetDirectoryName( docData?.FileName ) ) );
            }
			else {
                // Specify whether an execution is allowed
                e.CanExecute = false; 
            }
		}

        /// <summary>
        /// Enabled only for an active editor window whose file name has a directory part. Untitled
        /// documents therefore cannot use it.
        /// </summary>
        void CanExecuteOpenDirectory(object sender, CanExecuteRoutedEventArgs e) {
            EditorDocumentWindow currentWindow = dockSite.ActiveWindow as EditorDocumentWindow;
            if (dockSite.ActiveWindow != null && currentWindow != null) {
                if (string.IsNullOrEmpty( Path.GetDirectoryName((currentWindow.DataContext as DocumentData) != null ? ( currentWindow.DataContext as DocumentData ).FileName : null ) ) == false ) {
                    e.CanExecute = true;
                    return;
                }
            }
            e.CanExecute = false;
        }

        /// <summary>
        /// Seeds the find text with the selection, or with the token at the caret when nothing is
        /// selected. The same options object drives both the search view and the highlighting of
        /// matches in the active view. The search window is activated even when no document is
        /// open.
        /// </summary>
        void FindReplaceCommand(object sender, ExecutedRoutedEventArgs e) {
            if (dockSite.PrimaryDocument != null) {
                EditorDocumentWindow primaryDocumentWindow = dockSite.PrimaryDocument as EditorDocumentWindow;

                EditorSearchOptions options = new EditorSearchOptions();
                string selectedText = primaryDocumentWindow.EditorControl.ActiveView.SelectedText;
                if (String.IsNullOrEmpty(selectedText)) {
					// GetReader starts at the caret, so TokenText is the token under or next to
					// the caret.
					selectedText = primaryDocumentWindow.EditorControl.ActiveView.GetReader().TokenText;
				}

                options.FindText = selectedText;
                this.searchView.SearchOptions = options;

                primaryDocumentWindow.EditorControl.ActiveView.HighlightedResultSearchOptions = options;
            }
            this.searchWindow.Activate();
        }

        /// <summary>
        /// Starts a process with the folder path as its file name. It runs only when the primary
        /// document's folder is known and exists.
        /// </summary>
        void OpenWorkDirectoryCommand(object sender, ExecutedRoutedEventArgs e) {
            if( dockSite.PrimaryDocument != null ) {
                EditorDocumentWindow currentWindow = dockSite.PrimaryDocument as EditorDocumentWindow;
                string currentFileDirectory = Path.GetDirectoryName( ( currentWindow.DataContext as DocumentData ) != null ? ( currentWindow.DataContext as DocumentData ).FileName : null );

                if( !string.IsNullOrEmpty( currentFileDirectory ) && Directory.Exists( currentFileDirectory ) ) {
                    Process process = new Process();
                    process.StartInfo.FileName = currentFileDirectory;
                    process.Start();
                }
            }
        }

		/// <summary>
		/// The success flag returned by SaveDocument is not needed by a command, so it is dropped.
		/// </summary>
		private void SaveButtonClickCommand(object sender, ExecutedRoutedEventArgs e) {
			SaveDocument(this.dockSite.PrimaryDocument as EditorDocumentWindow);
		}

		/// <summary>
		/// Attempts to save the current document.
		/// </summary>
		/// <param name="window">The window containing the document to save.</param>
		private bool SaveDocument(EditorDocumentWindow window) {
            // Ignore repeated events
            if (AppInfo.IsRepeatedEvent(0.1)) {
                // A repeated event counts as a failed save. When called from the close prompt,
                // this cancels the close.
                return false;
            }

            // Save if there is a document
            try {
				// Save the document
				IEditorDocument document = window?.EditorControl.Document;
                // With no file name on the window, the save is routed to the Save As dialog, and
                // that result is returned.
                if (window.FileName == null) {
                    return SaveAsDocument(window);
                }

                // The editor document writes itself using newline line terminators.
                document.SaveFile(window.FileName, LineTerminator.Newline);

				// Reset internal flag in SyntaxEditor document
				document.IsModified = false;
				return true;
			}
			catch(Exception ex) {
				// Error
				MessageBox.Show(ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				// Any exception, such as a write error, is shown and reported as false so callers
				// treat it like a cancelled save.
				return false;
			}
        }

		private void SaveAsButtonClickCommand(object sender, ExecutedRoutedEventArgs e) {
			SaveAsDocument(this.dockSite.PrimaryDocument as EditorDocumentWindow);
		}

		/// <summary>
		/// Attempts to save the current document to a specified file.
		/// </summary>
		/// <param name="window">The window containing the document to save.</param>
		private bool SaveAsDocument(EditorDocumentWindow window) {
            // Ignore repeated events
            if (AppInfo.IsRepeatedEvent(0.1)) {
                return false;
            }

            // Save the file that lets the user pick
            try {
				// Save the document
				DocumentData documentData = window?.DataContext as DocumentData;
				IEditorDocument document = window?.EditorControl.Document;
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.RestoreDirectory = true;
				// Only .ps files are offered, and DefaultExt is applied when the user types a name
				// without an extension.
				dlg.Filter = "Ps Files(*.ps)|*.ps";
				dlg.FilterIndex = 0;
				dlg.DefaultExt = "*.ps";
				// ShowDialog returns true only for OK. A cancelled dialog returns false without
				// touching the document.
				if (dlg.ShowDialog() == true) {
					document.SaveFile(dlg.FileName, LineTerminator.Newline);
                    this.recentFiles.InsertFile(dlg.FileName);

					// Reset internal flag in SyntaxEditor document
					document.FileName = dlg.FileName;
					document.IsModified = false;
					documentData.IsModified = false;
					documentData.FileName = dlg.FileName;
					return true;
				}
				else {
					return false;
				}
			}
			catch(Exception ex) {
				// Error
				MessageBox.Show(ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				return false;
			}
		}
		#endregion

		#region View Option Event Handlers

		/// <summary>
		/// View options apply to every open editor window, not only the active one. dockSite is
		/// checked for null in case the event fires while XAML is still loading.
		/// </summary>
		void Whitespace_Checked(object sender, RoutedEventArgs e) {
			if (dockSite != null) {
				foreach (DocumentWindow documentWindow in dockSite.DocumentWindows) {
					if (documentWindow is EditorDocumentWindow win) {
						win.Editor.IsWhitespaceVisible = true;
					}
				}
			}
		}

		void Whitespace_Unchecked(object sender, RoutedEventArgs e) {
			if (dockSite != null) {
				foreach (DocumentWindow documentWindow in dockSite.DocumentWindows) {
					if (documentWindow is EditorDocumentWindow win) {
						win.Editor.IsWhitespaceVisible = false;
					}
				}
			}
		}

        /// <summary>
        /// Wraps at word boundaries and shows glyphs at the wrap points. Unchecking turns both off
        /// again.
        /// </summary>
        void WordWrap_Checked(object sender, RoutedEventArgs e) {
            if( dockSite != null ) {
                foreach( DocumentWindow documentWindow in dockSite.DocumentWindows ) {
                    if( documentWindow is EditorDocumentWindow win ) {
                        win.Editor.WordWrapMode = WordWrapMode.Word;
                        win.Editor.AreWordWrapGlyphsVisible = true;
                    }
                }
            }
        }

        void WordWrap_Unchecked(object sender, RoutedEventArgs e) {
            if( dockSite != null ) {
                foreach( DocumentWindow documentWindow in dockSite.DocumentWindows ) {
                    if( documentWindow is EditorDocumentWindow win ) {
                        win.Editor.WordWrapMode = WordWrapMode.None;
                        win.Editor.AreWordWrapGlyphsVisible = false;
                    }
                }
            }
        }
        #endregion

        #region Menu Event Handlers
        /// <summary>
        /// Close raises the window's Closing event, so modified documents are still prompted.
        /// </summary>
        void Exit_Click(object sender, RoutedEventArgs e) {
            Close();
        }
        #endregion

        #region UI Updating Methods

        /// <summary>
        /// Switching between insert and overwrite updates the INS/OVR indicator together with the
        /// caret fields.
        /// </summary>
        void SyntaxEditor_IsOverwriteModeActiveChanged(object sender, BooleanPropertyChangedRoutedEventArgs e) {
            UpdateOverwriteButtonStateFromUIContext();
        }

        /// <summary>
        /// Only the active view updates the status bar, so selection changes in another view of the
        /// same editor are ignored.
        /// </summary>
        void SyntaxEditor_ViewSelectionChanged(object sender, EditorViewSelectionEventArgs e) {
            if (!e.View.IsActive) {
                return;
            }
            UpdateOverwriteButtonStateFromUIContext();
        }

		/// <summary>
		/// Invoked when the primary document window or primary content item changes.
		/// </summary>
		private void UpdateUIContext() {
            // Unhook the previous editor
            propertyGrid.IsReadOnly = false;
            // Handlers are removed from the previous editor before switching. Otherwise the old
            // editor would keep updating the status bar and the handlers could be attached twice.
            if (searchView.SyntaxEditor != null) {
                searchView.SyntaxEditor.IsOverwriteModeActiveChanged -= SyntaxEditor_IsOverwriteModeActiveChanged;
                searchView.SyntaxEditor.ViewSelectionChanged -= SyntaxEditor_ViewSelectionChanged;
            }

            // Update the currently active document selection
            EditorDocumentWindow newPrimaryDocumentWindow = dockSite.PrimaryDocument as EditorDocumentWindow;
            if (newPrimaryDocumentWindow != null) {
                // The property grid shows the primary window's DocumentData and is made read-only
                // while a document is shown.
                propertyGrid.DataObject = newPrimaryDocumentWindow.DataContext;
                // searchView.SyntaxEditor also serves as the current-editor reference that
                // UpdateOverwriteButtonStateFromUIContext reads.
                searchView.SyntaxEditor = newPrimaryDocumentWindow.Editor;
                propertyGrid.IsReadOnly = true;
            }
            else {
                propertyGrid.DataObject = null;
                searchView.SyntaxEditor = null;
            }

			// Hook the new editor
			if (searchView.SyntaxEditor != null) {
                searchView.SyntaxEditor.IsOverwriteModeActiveChanged += SyntaxEditor_IsOverwriteModeActiveChanged;
                searchView.SyntaxEditor.ViewSelectionChanged += SyntaxEditor_ViewSelectionChanged;
			}

            // Refreshes the status bar at once rather than waiting for the next caret or mode
            // event.
            UpdateOverwriteButtonStateFromUIContext();

            // Update document outline
            this.NotifyDocumentOutlineUpdated(newPrimaryDocumentWindow);

            // Update error list
            this.NotifyErrorListUpdated(newPrimaryDocumentWindow);
		}

		/// <summary>
		/// Invoked when the primary document window or primary content item changes (including property change events),
		/// or when the overwrite setting changes via the UI or when the selection changes.
		/// </summary>
		private void UpdateOverwriteButtonStateFromUIContext() {
			SyntaxEditor syntaxEditor = this.searchView.SyntaxEditor;

			if (syntaxEditor != null) {
				this.caretLineText.Text = string.Format("Line {0:n0}", syntaxEditor.Caret.Position.DisplayLine);
				this.caretColumnText.Text = string.Format("Column {0:n0}", syntaxEditor.Caret.DisplayCharacterColumn);
				this.caretCharacterText.Text = string.Format("Char {0:n0}", syntaxEditor.Caret.Position.DisplayCharacter);
				this.overwriteModeItem.Content = syntaxEditor.IsOverwriteModeActive ? "OVR" : "INS";
			}
			else {
				// With no editor, the caret fields are blanked and the mode shows INS.
				this.caretLineText.Text = null;
				this.caretColumnText.Text = null;
				this.caretCharacterText.Text = null;
                this.overwriteModeItem.Content = "INS";
            }
		}
        #endregion

        /// <summary>
        /// Refuses drops of anything but files, and drags that start from this window itself, by
        /// setting the effect to None.
        /// </summary>
        private void window_DragEnter(object sender, DragEventArgs e) {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop) || sender == e.Source) {
                e.Effects = System.Windows.DragDropEffects.None;
            }
        }
        
        private void window_Drop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // Only existing files with a .ps extension are opened. Other dropped files are
                // skipped without a message.
                string[] fileData = e.Data.GetData(DataFormats.FileDrop, true) as string[];
                if (fileData.Length > 0) {
                    System.Array.ForEach(fileData, delegate (string filePath) {
                        if (filePath.EndsWith(".ps", StringComparison.CurrentCultureIgnoreCase) && string.Compare(Path.GetExtension(filePath), @".ps", true) == 0 && System.IO.File.Exists(filePath)) {
                            OpenFile(filePath);
                        }
                    });
                }
            }
        }

        #region ERROR LIST

        /// <summary>
        /// Notifies the document that the error list has been updated.
        /// </summary>
        /// <param name="window">The <see cref="EditorDocumentWindow"/> containing the document.  If null, the list is cleared.</param>
        public void NotifyErrorListUpdated(EditorDocumentWindow window) {
            // Called through DocumentData and from UpdateUIContext. BeginInvoke runs the
            // assignment on this window's dispatcher at idle priority, whatever thread calls it.
            // The error list is filled from the parse data or cleared.
            LLParseData LLData;

            if( window != null ) {
                ICodeDocument doc = window.Editor.Document;
                // Only LLParseData carries an error collection. Any other parse data, or none at
                // all, clears the list.
                LLData = doc.ParseData as LLParseData;

                if( LLData != null ) {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(
                                                                                                   delegate {
                                                                                                       // ToList copies the errors when the delegate runs,
                                                                                                       // so the list holds a fixed snapshot rather than the
                                                                                                       // live collection.
                                                                                                       errorList.ItemsSource = LLData.Errors.ToList(  );
                                                                                                   }
                                                                                               ));
                    return;
                }
            }
            this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(
                delegate {
                    errorList.ItemsSource = null;
                }
            ));
        }
        #endregion

        #region DOCUMENT OUTLINES

        /// <summary>
        /// Notifies the document that the outline has been updated.
        /// </summary>
        /// <param name="window">The <see cref="EditorDocumentWindow"/> containing the document.  If null, no outline is shown.</param>
        public void NotifyDocumentOutlineUpdated(EditorDocumentWindow window) {
            // The title changes at once. The outline text is filled at idle priority from the
            // syntax tree's ToTreeString(0) output.
            if( window != null ) {
                // Update title
                this.outlineWindow.Title = "Outlines: " + window.Title;

                ICodeDocument doc = window.Editor.Document;
                LLParseData LLData = doc.ParseData as LLParseData;

                if( LLData != null && LLData.Ast != null ) {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(
                                                                                                   delegate {
                                                                                                       outlineText.Text = LLData.Ast.ToTreeString(0);
                                                                                                   }
                                                                                               ));
                    return;
                }
            }
            else {
                // Update title
                this.outlineWindow.Title = "Outlines";
            }
            // Reached when there is no window, no LLParseData or no syntax tree. The found-outline
            // path returns earlier and never shows this text.
            outlineText.Text = "The source file contains no outline data.";
        }
        #endregion

        #region FIND WINDOW
        /// <summary>
        /// Search callback. It shows the count with a plural, so "(1 item)" or "(5 items)", and
        /// stores the editor and result set in DataContexts for Results_OnMouseDoubleClick.
        /// </summary>
        public void NotifyEditorViewSearch(EditorDocumentWindow window, ISearchResultSet resultSet) {
            searchResultsWindow.Title =
                string.Format(
                                "Search Results ({0} item{1})",
                                resultSet.Results.Count,
                                resultSet.Results.Count == 1 ? string.Empty : "s"
                             );
            searchResultsWindow.DataContext = window.Editor;
            searchResultsText.Text = resultSet.ToString();
            searchResultsText.DataContext = resultSet;
            // Activate inactive tool window as it seems to be a user expection
            if (searchResultsWindow.IsOpen) {          
                // Passes false so the results window is brought forward without taking focus.
                searchResultsWindow.Activate(false);
            }
            // Activate the document window
            if (resultSet.Results.Count > 0) {
                // The document is activated only when something was found.
                window.Activate();
            }
        }
        #endregion

        #region ERROR LIST
        /// <summary>
		/// Handles the MouseDoubleClick event of the errorListControl control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
		void errorListControl_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            // Double-clicking an error puts the primary editor's selection start at the error
            // position and focuses the editor.
            ListBox listBox = sender as ListBox;
 
            if (listBox != null) { 
                IParseError parseError = listBox.SelectedItem as IParseError;
                if (parseError != null && this.dockSite.PrimaryDocument != null) {
                    EditorDocumentWindow primaryDocumentWindow = this.dockSite.PrimaryDocument as EditorDocumentWindow;
                    primaryDocumentWindow.EditorControl.ActiveView.Selection.StartPosition = parseError.PositionRange.StartPosition;
                    primaryDocumentWindow.EditorControl.Focus();
                }
            }
		}
        #endregion

        #region TREE

        /// <summary>
        /// Expand by loading dynamically
        /// </summary>
        void Tree_OnItemExpanding(object sender, TreeListBoxItemExpansionEventArgs e) {
            // Loads tree children on first expansion. A node that already has children is left
            // alone, so each folder is read once.
            FileTreeNode item = e.Item as FileTreeNode;

            if (item.Children.Count > 0) {
                return;
            }

            // Show loading temporarily
            item.IsLoading = true;
            
            Task task = null;
            // The root gets LoadDrives and every other node gets LoadChildren. Both run on a task
            // so reading the disk does not block the UI thread.
            if (item == Tree_RootItem) {
                // At the drive level
                task = new Task(() => LoadDrives(item));
            } else {
                // At a folder level
                task = new Task(() => LoadChildren(item));
            }
            task.Start();
        }

        void LoadDrives(FileTreeNode node) {
            // Populate with children
            if (!node.IsUserFolder) {
                node.LoadFoldersAndFiles();
                node.IsLoading = false;
            }
        }

        void LoadChildren(FileTreeNode node) {
            if (!node.IsUserFolder) {
                // Populate with children
                node.LoadFoldersAndFiles();

                node.IsLoading = false;
            }
        }

        /// <summary>
        /// Checks the published version against AppVersion. With the default false, the user hears
        /// only about an available update. With true, every outcome, including failure, shows a
        /// message. Cancel in either prompt turns off startup checks and saves the setting.
        /// </summary>
        public void CheckUpdates( bool show_Up_to_Date_Message = false ) {
            try {
                if ( AppInfo.CheckForInternetConnection( ) ) {
                    // A null result is treated as "version unavailable" and shown only for a
                    // manual check.
                    Version web_version = AppInfo.GetLatestVersion( @"https://updates.example/pad/AssemblyInfo.cs", string.Empty, string.Empty, string.Empty );
                    if ( web_version != null ) {

                        //Compare the current application version to the version available from the web URL
                        if ( AppInfo.AppVersion.CompareTo( web_version ) < 0 ) {// Update available           
                                                                        //Ask if the user wants to install the update
                            MessageBoxResult dr = MessageBox.Show( "Version " + web_version.ToString(3) + " is now available. Visit the BrabeZo download page to install the latest version?" + Environment.NewLine + "Click(Cancel) to STOP checking for future updates",
                                                                                        Settings.Default.Title,
                                                                                        MessageBoxButton.YesNoCancel, //
                                                                                        MessageBoxImage.Asterisk );
                            // Yes opens the download page, No does nothing, and Cancel stops
                            // future checks at startup.
                            if ( dr == MessageBoxResult.Yes ) {
                                //Open the download page on the web site
                                Process.Start( "https://updates.example/pad/releases" );
                            }
                            else if ( dr == MessageBoxResult.Cancel ) {
                                Settings.Default.CheckUpdateStartUp = false;
                                Settings.Default.Save();
                            }
                        }
                        else if ( show_Up_to_Date_Message && MessageBox.Show( "There are no updates available at this moment." + Environment.NewLine + "Click(Cancel) to STOP checking for future updates",
                                                                                        Settings.Default.Title,
                                                                                        MessageBoxButton.OKCancel, //
                                                                                        MessageBoxImage.Asterisk ) == MessageBoxResult.Cancel ) {// Do not check for updates again
                            Settings.Default.CheckUpdateStartUp = false;
                            Settings.Default.Save();
                        }
                    }
                    else if ( show_Up_to_Date_Message ) {  // We could not get version information
                        MessageBox.Show( "The web service is currently unavailable, please check your Internet connection and try again",
                                                                                        Settings.Default.Title,
                                                                                        MessageBoxButton.OK,
                                                                                        MessageBoxImage.Asterisk );
                    }
                }
                else if ( show_Up_to_Date_Message ) { // notify the user when there is no internet connection
                    MessageBox.Show( "The web service is currently unavailable, please check your Internet connection and try again",
                                                                                        Settings.Default.Title,
                                                                                        MessageBoxButton.OK,
                                                                                        MessageBoxImage.Asterisk );
                }
            }
            catch ( Exception ) { // There is no access to the web site at this time
                // Every exception is swallowed, and the user is told only when the check was
                // started by hand.
                if ( show_Up_to_Date_Message ) {
                    MessageBox.Show( "The web service is currently unavailable, please check your Internet connection and try again",
                                                                                        Settings.Default.Title,
                                                                                        MessageBoxButton.OK,
                                                                                        MessageBoxImage.Asterisk );
                }
            }
        }
        #endregion
    }
}
