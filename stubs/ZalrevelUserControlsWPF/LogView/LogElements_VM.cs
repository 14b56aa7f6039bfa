// Stand-in for the WPF user-control library's LogElements_VM (ZalrevelUserControlsWPF.LogView): the session
// log's entries, one for each event and comment the simulator logs; a new entry asks for attention.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NetClientLib;

namespace ZalrevelUserControlsWPF.LogView
{
    public class LogElements_VM
    {
        private readonly List<string> archive = new List<string>();
        private bool subscribed;

        public ObservableCollection<string> Entries { get; } = new ObservableCollection<string>();

        public event Action AddCommentEvent;
        public event Action TriggerNeedAttention;

        public void SetupParamters()
        {
            if (subscribed)
                return;
            subscribed = true;
            NetClientManager.sGet().EventLogged += value => Add(value.eventId);
            NetClientManager.sGet().CommentLogged += comment => Add("Comment: " + comment);
        }

        /// <summary>Shows the whole log again, from its archive.</summary>
        public void ArchiveRequestReload()
        {
            Entries.Clear();
            foreach (var entry in archive)
                Entries.Add(entry);
        }

        public void LanguageUpdated()
        {
        }

        public void UpdateGUIFromCapabilities()
        {
        }

        /// <summary>The instructor asks to add a comment.</summary>
        public void AddComment()
        {
            AddCommentEvent?.Invoke();
        }

        private void Add(string text)
        {
            var entry = DateTime.Now.ToString("HH:mm:ss") + "  " + text;
            archive.Add(entry);
            Entries.Add(entry);
            TriggerNeedAttention?.Invoke();
        }
    }
}
