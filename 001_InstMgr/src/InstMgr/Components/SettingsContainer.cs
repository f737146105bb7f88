/*
 * Shows a series of settings pages one at a time in a single panel and moves them through
 * navigation, a commit preview and an error view. Initialize adds an optional RepairServer page
 * and then a MultiInstanceServerSettings page to the page list. It also adds result and error
 * viewers, which are docked and hidden but never navigated. GetIterator creates the one shared
 * iterator over that list; each move hides the old page, shows the new one and raises
 * IteratorChanged, whose handler here may drop a finished repair page. PrepareToCommit, Commit and
 * BackToModification switch the state that CommentHeader, Comment and Icon read. Initialize and
 * then GetIterator must run before those methods, because they use the iterator.
 */
using InstMgr.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace InstMgr.Components
{
    /// <summary>
    /// Container of settings pages with step-by-step navigation and commit
    /// </summary>
    internal class SettingsContainer : Panel
    {
        /// <summary>
        /// Values match image list positions 0, 1 and 2 as named in InitializeComponent, so the
        /// casts in Icon pick the ok, warning or error image.
        /// </summary>
        private enum IconType
        {
            Ok,
            Warning,
            Error,
        }

        /// <summary>
        /// Iterator over settings pages. Only the current page is visible.
        /// </summary>
        public class Iterator
        {
            /// <summary>
            /// Method calling after a change of current element
            /// </summary>
            /// <param name="previous"> - old index</param>
            public delegate void DelegateIteratorChanged(int previous);

            /// <summary>
            /// This is the container's own page list, passed by reference from GetIterator, so
            /// RemoveAt on the derived creator changes that list directly.
            /// </summary>
            protected IList<SettingsControl> container;
            /// <summary>
            /// Index of the visible page, or -1 when the list was empty at construction.
            /// </summary>
            protected int curIndex;

            public event DelegateIteratorChanged IteratorChanged;

            private Iterator()
            {
                // Subscribing a no-op handler means IteratorChanged is never null, so the move
                // methods can raise it without a null check.
                IteratorChanged += IteratorChangedStub;
            }

            /// <summary>
            /// Protected so that only the nested creator can build one; the first page is made
            /// visible at once.
            /// </summary>
            protected Iterator(IList<SettingsControl> container)
                : this()
            {
                this.container = container;
                if (container.Count != 0)
                {
                    curIndex = 0;
                    container[curIndex].Visible = true;
                }
                else
                    curIndex = -1;
            }

            public bool IsLast
            {
                get
                {
                    // On an empty list curIndex is -1 and Count - 1 is also -1, so IsLast reports
                    // true.
                    return curIndex == container.Count - 1;
                }
            }

            public bool IsFirst
            {
                get
                {
                    return curIndex == 0 && container.Count != 0;
                }
            }

            public bool IsEmpty
            {
                get
                {
                    return container.Count == 0;
                }
            }

            public SettingsControl Control
            {
                get
                {
                    // Returns null rather than throwing when the list is empty or the index is out
                    // of range.
                    if (IsIndexInBounds)
                        return container[curIndex];
                    return null;
                }
            }

            protected bool IsIndexInBounds
            {
                get
                {
                    return !IsEmpty && curIndex >= 0 && curIndex < container.Count;
                }
            }

            public Iterator First()
            {
                if (IsEmpty)
                    throw new Exception("Container is empty.");

                // Hides the old page before moving; when already on page 0, the same page is
                // hidden and shown again, and IteratorChanged still fires with previous equal to
                // the new index.
                container[curIndex].Visible = false;
                int previous = curIndex;
                curIndex = 0;
                container[curIndex].Visible = true;
                IteratorChanged(previous);
                return this;
            }

            public Iterator Last()
            {
                if (IsEmpty)
                    throw new Exception("Container is empty.");

                container[curIndex].Visible = false;
                int previous = curIndex;
                curIndex = container.Count - 1;
                container[curIndex].Visible = true;
                IteratorChanged(previous);
                return this;
            }

            public Iterator Next()
            {
                if (IsEmpty)
                    throw new Exception("Container is empty.");
                if (IsLast)
                    throw new Exception("Element is last.");

                // previous is recorded before the move so the handler can inspect the page being
                // left; for example, moving from index 0 to 1 raises IteratorChanged(0).
                int previous = curIndex;
                container[curIndex].Visible = false;
                ++curIndex;
                container[curIndex].Visible = true;
                IteratorChanged(previous);
                return this;
            }

            public Iterator Previous()
            {
                if (IsEmpty)
                    throw new Exception("Container is empty.");
                if (IsFirst)
                    throw new Exception("Element is first.");

                int previous = curIndex;
                container[curIndex].Visible = false;
                --curIndex;
                container[curIndex].Visible = true;
                IteratorChanged(previous);
                return this;
            }

            private static void IteratorChangedStub(int previous)
            { }

            /// <summary>
            /// Lets an iterator be used wherever a SettingsControl is expected, yielding null when
            /// the index is out of bounds.
            /// </summary>
            public static implicit operator SettingsControl(Iterator iterator)
            {
                return iterator.Control;
            }

            /// <summary>
            /// Next returns the same instance, so ++ moves this iterator in place rather than
            /// producing a copy, and it throws on the last page.
            /// </summary>
            public static Iterator operator ++(Iterator i)
            {
                return i.Next();
            }

            public static Iterator operator --(Iterator i)
            {
                return i.Previous();
            }
        }

        /// <summary>
        /// Only this derived type exposes RemoveAt, so removal stays inside the container while
        /// callers of GetIterator get a plain Iterator.
        /// </summary>
        protected class IteratorCreator : Iterator
        {
            public IteratorCreator(IList<SettingsControl> container)
                : base(container)
            { }

            /// <summary>
            /// Remove element by index from container. If index is index of current element, then deleted element is already invisible.
            /// </summary>
            /// <param name="index">- index of deleted element</param>
            public void RemoveAt(int index)
            {
                // Keeps curIndex on the same page when an earlier one is removed: pages [A, B, C]
                // at index 2, then RemoveAt(0), gives [B, C] at index 1, which is still C.
                // Removing the current index leaves curIndex unchanged, so it then names the
                // following page.
                if (index < curIndex)
                    --curIndex;
                container.RemoveAt(index);
            }
        }

        private ResultSettings resultComponent;
        private ErrorViewer errorViewer;

        private IteratorCreator iterator;
        /// <summary>
        /// Holds only the navigable pages, in the order they were added; the result and error
        /// viewers live in Controls but not here.
        /// </summary>
        private  readonly List<SettingsControl> settingsComponents = new List<SettingsControl>();
        private ImageList icons;
        private IContainer components;
        private SettingsContainerState state;

        public SettingsContainer()
        { }

        public void Initialize(RepairServer rs)
        {
            InitializeComponent();
            // A repair page, when given, is added first, so it is shown before the multi-instance
            // page.
            if (rs != null)
                Add(rs);

            MultiInstanceServerSettings msi = new MultiInstanceServerSettings();
            Add(msi);
            // Without a repair page, the multi-instance page loads its state here; otherwise that
            // reload happens in iterator_IteratorChanged after the repair page is left.
            if (rs == null)
                msi.ReloadState();

            resultComponent = new ResultSettings();
            errorViewer = new ErrorViewer();

            AddToFormControl(resultComponent);
            AddToFormControl(errorViewer);
        }

        /// <summary>
        /// Handler for a change of current element
        /// </summary>
        /// <param name="previous"> - previous index of current element</param>
        private void iterator_IteratorChanged(int previous)
        {
            // Acts only when the page just left is a RepairServer; leaving any other page needs no
            // follow-up.
            if (settingsComponents[previous] is RepairServer)
            {
                if (((RepairServer)settingsComponents[previous]).IsAllRepaired)
                {
                    settingsComponents[previous].Visible = false;
                    // The page is hidden and removed so it cannot be navigated back to; RemoveAt
                    // shifts curIndex down, so moving from index 0 to 1 leaves the current page at
                    // index 0.
                    this.iterator.RemoveAt(previous);
                    // Shows again the page that is current after the list shift.
                    if (this.iterator.Control != null)
                        this.iterator.Control.Visible = true;
                }

                // Reloads only the first multi-instance page found, whether or not the repair page
                // was removed.
                foreach (SettingsControl i in settingsComponents)
                    if (i is MultiInstanceServerSettings)
                    {
                        i.ReloadState();
                        break;
                    }
            }
        }

        /// <summary>
        /// Caption of current step
        /// </summary>
        public string CommentHeader
        {
            get
            {
                string res = string.Empty;
                // Navigation defers to the current page; any state not listed yields an empty
                // string.
                switch (this.state)
                {
                    case SettingsContainerState.Navigation:
                        res = this.iterator.Control.CommentHeader;
                        break;

                    case SettingsContainerState.Commit:
                        res = "Commit changes";
                        break;

                    case SettingsContainerState.ViewError:
                        res = "View errors";
                        break;
                }
                return res;
            }
        }

        /// <summary>
        /// Header of current step
        /// </summary>
        public string Comment
        {
            get
            {
                string res = string.Empty;
                switch (state)
                {
                    case SettingsContainerState.Navigation:
                        res = this.iterator.Control.Comment;
                        break;

                    case SettingsContainerState.Commit:
                        res = "Please, review all changes.";
                        break;

                    case SettingsContainerState.ViewError:
                        // The text depends on whether the error viewer holds errors from the last
                        // commit.
                        if (!this.errorViewer.ExistErrors)
                            res = "All operation was complete successfully.";
                        else
                            res = "Some operations failed.";
                        break;
                }
                return res;
            }
        }

        /// <summary>
        /// State of container
        /// </summary>
        public SettingsContainerState State
        {
            get
            {
                return state;
            }
        }

        /// <summary>
        /// Container identilize current status using specified icon
        /// </summary>
        public Image Icon
        {
            get
            {
                int iconIndex = -1;
                // Navigation returns the page's own icon directly; Commit and ViewError pick a
                // position in the icons list, and any other state leaves -1 and returns null.
                switch (State)
                {
                    case SettingsContainerState.Navigation:
                        return iterator.Control.Icon;

                    case SettingsContainerState.Commit:
                        iconIndex = (int)IconType.Warning;
                        break;

                    case SettingsContainerState.ViewError:
                        iconIndex = errorViewer.ExistErrors ? (int)IconType.Error : (int)IconType.Ok;
                        break;
                }
                if (iconIndex == -1)
                    return null;
                else
                    return this.icons.Images[iconIndex];
            }
        }

        /// <summary>
        /// Start commit process and scheme result on it
        /// </summary>
        /// <returns>
        /// If true, commit process start, else need to correct data.
        /// </returns>
        public bool PrepareToCommit()
        {
            // A validation failure leaves the current page visible and the state unchanged.
            if (!this.iterator.Control.UpdateData())
                return false;

            this.iterator.Control.Visible = false;
            resultComponent.ResetState();
            // Every page still in the list adds its commit root to the preview, in list order, so
            // a repair page removed earlier adds nothing.
            foreach (SettingsControl i in settingsComponents)
                resultComponent.AddCommitSubtree(i.CommitRoot);

            resultComponent.Visible = true;
            this.state = SettingsContainerState.Commit;
            return true;
        }

        /// <summary>
        /// Commit chenges
        /// </summary>
        public void Commit()
        {
            resultComponent.Commit();
            // Pages reload their state only when the commit did not fail; the error view is shown
            // in either case.
            if (!resultComponent.CommitFailed)
                foreach (SettingsControl i in settingsComponents)
                    i.ReloadState();

            ViewErrors();
            this.state = SettingsContainerState.ViewError;
        }

        /// <summary>
        /// Backing from commit to modification
        /// </summary>
        public void BackToModification()
        {
            resultComponent.Visible = false;
            // Returns to the first page, not the one where the commit began; First also raises
            // IteratorChanged.
            this.iterator.First();
            this.iterator.Control.Visible = true;
            this.state = SettingsContainerState.Navigation;
        }

        /// <summary>
        /// Getting iterator, to iterate throw elements
        /// </summary>
        /// <returns>Container iterator</returns>
        public SettingsContainer.Iterator GetIterator()
        {
            // The iterator is created only once, so the change handler is subscribed only once;
            // each call still rewinds to the first page and throws if there are no pages.
            if (iterator == null)
            {
                iterator = new IteratorCreator(this.settingsComponents);
                iterator.IteratorChanged += iterator_IteratorChanged;
            }
            return iterator.First();
        }

        protected void Add(SettingsControl component)
        {
            AddToFormControl(component);
            settingsComponents.Add(component);
        }

        private void ViewErrors()
        {
            // Hides both the current page and the preview so that only the error viewer shows,
            // filled with the result component's log.
            this.iterator.Control.Visible = false;
            this.resultComponent.Visible = false;
            errorViewer.Log = resultComponent.CommitLog;
            errorViewer.Visible = true;
        }

        private void AddToFormControl(Control component)
        {
            // All children fill the same area and start hidden, so which one shows depends only on
            // the Visible flags set elsewhere in this class.
            component.Dock = System.Windows.Forms.DockStyle.Fill;
            component.Visible = false;
            this.Controls.Add(component);
        }

        /// <summary>
        /// Loads the icon image list from resources; the key names at positions 0 to 2 line up with
        /// IconType, and Fuchsia pixels are drawn transparent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsContainer));
            this.icons = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            this.icons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("icons.ImageStream")));
            BlankImages.Fill(this.icons, 3, 32);
            this.icons.TransparentColor = System.Drawing.Color.Fuchsia;
            this.icons.Images.SetKeyName(0, "ok.bmp");
            this.icons.Images.SetKeyName(1, "warning.bmp");
            this.icons.Images.SetKeyName(2, "error.bmp");
            this.ResumeLayout(false);
        }
    }
}
