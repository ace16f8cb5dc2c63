/*
 * Wraps System.Speech recognition and synthesis in two classes with simpler events.
 * wiz_Recognition picks an installed recognizer for its culture and loads a grammar of the spoken
 * phrases in Options plus free dictation. For each result it raises OnCommand with the option's
 * key when the text is one of those phrases, and OnSpeech with the text otherwise. wiz_Speech
 * keeps rate, volume, culture, age and gender and applies them to its SpeechSynthesizer on each
 * Speak or SpeakAsync call, choosing the voice by hints and speaking only when a voice was found.
 * Its synthesizer events are passed on, with progress turned into a percentage of the stored
 * texts' combined length.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Speech.Recognition;
using System.Speech.Synthesis;
using System.Threading;

#endregion
namespace norlero.WizardLibrary.Speech
{
    public class wiz_Recognition : IDisposable
    {
        // Recognition engine
        SpeechRecognitionEngine _speechRecognitionEngine;

        // Grammar which will be loaded into the recognition engine
        Grammar _grammar;

        // Create a new grammar builder
        GrammarBuilder _grammarBuilder = new GrammarBuilder();

        // Create a set of choices (a list of words)
        Choices _choices = new Choices();

        // Culture information from recognition machine            
        CultureInfo _culture = new CultureInfo("en-us");

        // All possible commands: Key is the program "common" value, i.e. compact, de-dup, de-frag, etc,
        // and the Value is the spoken command option
        Dictionary<String, String> _options = new Dictionary<String, String>();

        /// <summary>
        /// Set by the first Dispose call, so the engine is released only once.
        /// </summary>
        private Boolean disposed;

        #region * Public Properties

        /// <summary>
        /// Must be set before the first Start or StartAsync, because the culture is read only while
        /// the engine is created. A fallback during creation can replace it, and the getter then
        /// reports the culture actually used.
        /// </summary>
        public CultureInfo Culture
        {
            get { return _culture; }
            set { _culture = value; }
        }

        /// <summary>
        /// Keys are what OnCommand reports, and values are the exact phrases listened for. The
        /// phrases go into the grammar only on the first start, while matching in
        /// sre_SpeechRecognized always reads the current dictionary.
        /// </summary>
        public Dictionary<String, String> Options
        {
            get { return _options; }
            set { _options = value; }
        }

        #endregion

        #region * Action Recognition events

        /// <summary>
        /// Raised with the Options key whose phrase was heard and the engine's confidence for that
        /// result.
        /// </summary>
        public delegate void DelegateCommandRecognized(String option, float confidence);
        public event DelegateCommandRecognized OnCommand;

        /// <summary>
        /// Raised with the trimmed text of any result that matches no option, including rejected
        /// results.
        /// </summary>
        public delegate void DelegateOnSpeechRecognized(String text);
        public event DelegateOnSpeechRecognized OnSpeech;

        #endregion

        #region * Private Methods

        /// <summary>
        /// This method will guarantee the correct regional information (pt-PT or en-US)
        /// </summary>
        private void InitializeSpeechEngine()
        {
            // Check if the given culture is installed
            SetupEngineCulture();

            // If not try if alternate is available (example: culture setup is pt-PT, but engine only has pt-BR)
            if (_speechRecognitionEngine == null)
            {
                // Only pt-PT gets pt-BR as its alternative; any other culture, e.g. fr-FR, is
                // replaced by en-US before the second search.
                SetToPortugueseAlternative();
                SetupEngineCulture();
            }

            // If not, get the first default culture available
            if (_speechRecognitionEngine == null)
            {
                // The last fallback takes the first installed recognizer whatever its culture, so
                // at least one recognizer must be installed.
                _speechRecognitionEngine = new SpeechRecognitionEngine(SpeechRecognitionEngine.InstalledRecognizers()[0]);
            }

            // Add choices and build grammar object 
            _choices.Add(_options.Values.ToArray());
            // The phrases are added to the builder once here; Start later builds the Grammar from
            // this builder.
            _grammarBuilder.Append(_choices);

            // Configure recognition machine (audio input, handler)
            _speechRecognitionEngine.SetInputToDefaultAudioDevice();
            // Handlers are attached only once, because initialisation runs only while the engine
            // is still null.
            _speechRecognitionEngine.SpeechRecognized += new EventHandler<SpeechRecognizedEventArgs>(sre_SpeechRecognized);
            _speechRecognitionEngine.SpeechRecognitionRejected += new EventHandler<SpeechRecognitionRejectedEventArgs>(_sre_SpeechRecognitionRejected);
        }

        private void SetupEngineCulture()
        {
            // Check if the given culture is installed
            foreach (RecognizerInfo rec in SpeechRecognitionEngine.InstalledRecognizers())
            {
                // Cultures are compared by their name strings, e.g. "en-US", and the first
                // installed recognizer with that exact name is used.
                if (rec.Culture.ToString().Equals(_culture.ToString()))
                {
                    _speechRecognitionEngine = new SpeechRecognitionEngine(rec);
                    // The grammar builder gets the same culture as the chosen recognizer.
                    _grammarBuilder.Culture = _culture;
                    return;
                }
            }
        }

        private void SetToPortugueseAlternative()
        {
            // The comparison is made in lower case, so "pt-PT" and "PT-pt" both match.
            if (_culture.Name.ToLower().Equals("pt-pt"))
            {
                _culture = new CultureInfo("pt-BR");
            }
            else
            {
                _culture = new CultureInfo("en-US");
            }
        }

        /// <summary>
        /// Start entire recognition process synchronously
        /// </summary>
        public void Start()
        {
            // If engine was not started before, start it now
            if (_speechRecognitionEngine == null)
            {
                // A null engine marks the first start. Later calls skip setup and reuse the
                // grammars already loaded.
                InitializeSpeechEngine();

                // The command grammar is built only when there are options. Dictation is loaded in
                // every case, so free speech can still be recognized.
                if (_options.Count != 0)
                {
                    _grammar = new Grammar(_grammarBuilder);
                    // Load grammar in the engine
                    _speechRecognitionEngine.LoadGrammar(_grammar);
                }

                // Load dictation and start recognize
                _speechRecognitionEngine.LoadGrammar(new DictationGrammar());
            }

            // Start speech recognition
            _speechRecognitionEngine.Recognize();
        }

        /// <summary>
        /// Start entire recognition process asynchronously
        /// </summary>
        public void StartAsync()
        {
            // If engine was not started before, start it now
            if (_speechRecognitionEngine == null)
            {
                // Same one-time setup as Start, but dictation is loaded with LoadGrammarAsync.
                // Recognition runs in Multiple mode and continues until Stop calls
                // RecognizeAsyncStop.
                InitializeSpeechEngine();

                if (_options.Count != 0)
                {
                    _grammar = new Grammar(_grammarBuilder);
                    // Load grammar in the engine
                    _speechRecognitionEngine.LoadGrammar(_grammar);
                }

                // Load dictation and start recognize
                _speechRecognitionEngine.LoadGrammarAsync(new DictationGrammar());
            }

            // Start speech recognition
            _speechRecognitionEngine.RecognizeAsync(RecognizeMode.Multiple);
        }

        /// <summary>
        /// On speech recognized event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void sre_SpeechRecognized(object sender, SpeechRecognizedEventArgs e)
        {
            // Check if it is a command or something else
            if (_options.Values.Contains(e.Result.Text.Trim()))
            {
                // Text is matched after trimming, using exact and case-sensitive comparison. When
                // several keys share the phrase, the first one found is passed to OnCommand.
                var option = _options.Where(opt => 
                        opt.Value.Equals(e.Result.Text.Trim()))
                    .Select(opt => opt.Key).FirstOrDefault();

                // Without subscribers, a recognized command is dropped.
                if (OnCommand != null) { OnCommand(option, e.Result.Confidence); }
            }
            else
            {
                if (OnSpeech != null) { OnSpeech(e.Result.Text.Trim()); }
            }
        }

        /// <summary>
        /// On speech rejected event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _sre_SpeechRecognitionRejected(object sender, SpeechRecognitionRejectedEventArgs e)
        {
            // Rejected results also go to OnSpeech, so listeners cannot tell them from dictated
            // text by the event alone.
            if (OnSpeech != null) { OnSpeech(e.Result.Text.Trim()); }
        }

        public void Stop()
        {
            // We assume that we always work in Async mode
            if (_speechRecognitionEngine != null) { _speechRecognitionEngine.RecognizeAsyncStop(); }
        }

        #endregion

        #region * IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (!disposed)
            {
                // Grammars are unloaded before the engine is released. A call from the finalizer
                // skips this step and only sets the flag.
                if (disposing && (_speechRecognitionEngine != null))
                {
                    _speechRecognitionEngine.UnloadAllGrammars();
                    _speechRecognitionEngine.Dispose();
                }

                disposed = true;
            }
        }
        ~wiz_Recognition()
        {
            Dispose(false);
        }

        #endregion
    }

    public class wiz_Speech : IDisposable
    {
        // Texts which will be spoken
        private List<String> _textsToSpeech;

        //Language and gender
        private CultureInfo _culture;
        /// <summary>
        /// These defaults are the same values set again in the constructor and in Dispose.
        /// </summary>
        private SpeackerAge _age = SpeackerAge.Adult;
        private SpeackerGender _gender = SpeackerGender.Female;

        // Speak configs
        private Int32 _rate;
        private Int32 _volume;

        // Keep the state of the spkeaker: ready, pause or running
        private SpeackerState _state;

        // Synthesizer object
        private SpeechSynthesizer _synthesizer = new SpeechSynthesizer();

        private Boolean disposed;

        #region * Public Properties

        /// <summary>
        /// Cast to VoiceAge when a voice is selected; SpeackerAge uses the same numbers, e.g. Adult
        /// is 30.
        /// </summary>
        public SpeackerAge Age
        {
            get { return _age; }
            set { _age = value; }
        }

        /// <summary>
        /// Cast to VoiceGender; the order NotSet, Male, Female, Neutral matches it value for value.
        /// </summary>
        public SpeackerGender Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        /// <summary>
        /// Used both to select a voice and to build prompts; it starts as the current thread's
        /// culture.
        /// </summary>
        public CultureInfo Culture
        {
            get { return _culture; }
            set { _culture = value; }
        }

        /// <summary>
        /// -10 (slow) to 10 (fast)
        /// </summary>
        public Int32 Rate
        {
            get { return _rate; }
            // Values are clamped: 15 stores 10 and -12 stores -10. The switch has a single case,
            // which always matches.
            set
            {
                switch (true)
                {
                    case true:
                        if (value > 10)
                        {
                            _rate = 10;
                        }
                        else
                        {
                            if (value < -10)
                            {
                                _rate = -10;
                            }
                            else
                            {
                                _rate = value;
                            }
                        }
                        break;
                }
            }
        }
        
        /// <summary>
        /// 0 (silent) to 100 (loudest)
        /// </summary>
        public Int32 Volume
        {
            get { return _volume; }
            // Clamped the same way: 150 stores 100 and -5 stores 0.
            set
            {
                switch (true)
                {
                    case true:
                        if (value > 100)
                        {
                            _volume = 100;
                        }
                        else
                        {
                            if (value < 0)
                            {
                                _volume = 0;
                            }
                            else
                            {
                                _volume = value;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Whatever is set here is overwritten by the next StateChanged event from the synthesizer.
        /// </summary>
        public SpeackerState State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Reading this property selects a voice on the synthesizer as a side effect.
        /// </summary>
        public Boolean SpeakerAvailable
        {
            get { return SpeakerIsAvailable(); }
        }

        #endregion

        #region * Speak events

        public delegate void DelegateSpeechCompleted(Boolean cancelled);
        public event DelegateSpeechCompleted OnSpeechCompleted;

        /// <summary>
        /// progress is a whole percentage computed in _synthesizer_SpeakProgress.
        /// </summary>
        public delegate void DelegateSpeechProgress(Boolean cancelled, Int32 progress);
        public event DelegateSpeechProgress OnSpeechProgress;

        public delegate void DelegateSpeechStarted(Boolean cancelled);
        public event DelegateSpeechStarted OnSpeechStarted;

        /// <summary>
        /// Carries the synthesizer's new and previous states, cast to SpeackerState.
        /// </summary>
        public delegate void DelegateStateChanged(SpeackerState state, SpeackerState previousState);
        public event DelegateStateChanged OnStateChanged;

        #endregion

        #region * Constructor

        /// <summary>
        /// Handlers are attached once here and removed in Dispose. Volume starts at 100 and rate at
        /// 0.
        /// </summary>
        public wiz_Speech()
        {
            _synthesizer.SpeakCompleted += _synthesizer_SpeakCompleted;
            _synthesizer.SpeakProgress += _synthesizer_SpeakProgress;
            _synthesizer.SpeakStarted += _synthesizer_SpeakStarted;
            _synthesizer.StateChanged += _synthesizer_StateChanged;

            _textsToSpeech = new List<String>();

            _culture = Thread.CurrentThread.CurrentCulture;
            _age = SpeackerAge.Adult;
            _gender = SpeackerGender.Female;

            _rate = 0;
            _volume = 100;
        }

        #endregion

        #region * Private methods

        void _synthesizer_SpeakCompleted(object sender, SpeakCompletedEventArgs e)
        {
            if (OnSpeechCompleted != null) { OnSpeechCompleted(e.Cancelled); }
        }

        void _synthesizer_SpeakProgress(object sender, SpeakProgressEventArgs e)
        {
            // The total comes from the stored texts, which Speak and SpeakAsync replace on each
            // call. Example: "Hello" and "world again" total 16 characters. At CharacterPosition 6
            // with Text "world" the position is 11, and 1100 / 16 gives 68 after integer
            // truncation.
            var totalLength = _textsToSpeech.Sum(text => text.Length);
            var currentCharPosition = e.CharacterPosition + e.Text.Length;
            var progress = (currentCharPosition * 100) / totalLength;

            if (OnSpeechProgress != null) { OnSpeechProgress(e.Cancelled, progress); }
        }

        void _synthesizer_SpeakStarted(object sender, SpeakStartedEventArgs e)
        {
            if (OnSpeechStarted != null) { OnSpeechStarted(e.Cancelled); }
        }

        void _synthesizer_StateChanged(object sender, System.Speech.Synthesis.StateChangedEventArgs e)
        {
            // Subscribers run before _state is updated, so reading State inside a handler still
            // returns the old state. The cast relies on SpeackerState having the same order as the
            // synthesizer's Ready, Speaking, Paused.
            if (OnStateChanged != null) { OnStateChanged((SpeackerState)e.State, (SpeackerState)e.PreviousState); }

            _state = (SpeackerState)e.State;
        }        

        #endregion

        #region * Public methods

        /// <summary>
        /// Speak synchronously a given text
        /// </summary>
        /// <param name="textsToSpeech"></param>
        public void Speak(List<String> textsToSpeech)
        {
            // A null or empty list does nothing, leaving the previous texts as they were.
            if ((textsToSpeech != null) && (textsToSpeech.Count > 0))
            {
                _textsToSpeech.Clear();
                // The caller's texts are copied, so clearing them later leaves the caller's list
                // as it was. Progress is computed from the copy.
                _textsToSpeech.AddRange(textsToSpeech);

                // Settings are pushed to the synthesizer on each call, so changes to Rate, Volume
                // or the voice hints take effect on the next call.
                _synthesizer.Volume = _volume;
                _synthesizer.Rate = _rate;
                _synthesizer.SetOutputToDefaultAudioDevice();
                _synthesizer.SelectVoiceByHints((VoiceGender)_gender, (VoiceAge)_age, 0, _culture);

                // An LCID above 0 is taken to mean a voice was selected. Otherwise nothing is
                // spoken and no error is raised.
                if (_synthesizer.Voice.Culture.LCID > 0)
                {
                    var builder = new PromptBuilder(_culture);
                    foreach (var text in _textsToSpeech)
                    {
                        builder.AppendText(text.Trim());
                    }

                    // Speak blocks until the whole prompt is spoken; the texts are appended in
                    // order, each trimmed.
                    _synthesizer.Speak(builder);
                }
            }
        }

        /// <summary>
        /// Test id a voice according with configuration is available in the machine
        /// </summary>
        /// <returns></returns>
        private Boolean SpeakerIsAvailable()
        {
            // Uses the same selection as Speak and SpeakAsync, so a true result means those calls
            // would find a voice with these settings.
            _synthesizer.SelectVoiceByHints((VoiceGender)_gender, (VoiceAge)_age, 0, _culture);

            return (_synthesizer.Voice.Culture.LCID > 0);
        }

        /// <summary>
        /// Speak a given text asynchronously
        /// </summary>
        /// <param name="textToSpeech"></param>
        public void SpeakAsync(String textToSpeech)
        {
            // Blank text is ignored. Otherwise the stored texts are replaced by this single
            // trimmed text, so progress refers to it alone.
            if (!String.IsNullOrWhiteSpace(textToSpeech))
            {
                _textsToSpeech.Clear();
                _textsToSpeech.Add(textToSpeech.Trim());

                _synthesizer.Volume = _volume;
                _synthesizer.Rate = _rate;
                _synthesizer.SetOutputToDefaultAudioDevice();
                _synthesizer.SelectVoiceByHints((VoiceGender)_gender, (VoiceAge)_age, 0, _culture);

                if (_synthesizer.Voice.Culture.LCID > 0)
                {
                    var builder = new PromptBuilder(_culture);
                    foreach (var text in _textsToSpeech)
                    {
                        builder.AppendText(text.Trim());
                    }

                    // Returns at once; completion is reported through OnSpeechCompleted, and Stop
                    // cancels the queued speech.
                    _synthesizer.SpeakAsync(builder);
                }
            }
        }

        /// <summary>
        /// Lists the voices installed for the current culture, keyed by voice Id, with values such
        /// as "Female - Name".
        /// </summary>
        public Dictionary<String, String> InstalledVoices()
        {
            var voices = new Dictionary<String, String>();

            if (_synthesizer != null)
            {
                foreach (InstalledVoice iv in _synthesizer.GetInstalledVoices(_culture))
                {
                    var info = iv.VoiceInfo;
                    voices.Add(info.Id, String.Format("{0} - {1}", info.Gender, info.Name));
                }
            }

            return voices;
        }

        /// <summary>
        /// Pause speak
        /// </summary>
        public void Pause()
        {
            if (_synthesizer != null)
            {
                _synthesizer.Pause();
            }
        }

        /// <summary>
        /// Resume speak
        /// </summary>
        public void Resume()
        {
            if (_synthesizer != null)
            {
                _synthesizer.Resume();
            }
        }

        /// <summary>
        /// Stop asynchronous speak
        /// </summary>
        public void Stop()
        {
            if (_synthesizer != null)
            {
                // Cancels every prompt queued by SpeakAsync.
                _synthesizer.SpeakAsyncCancelAll();
            }
        }

        #endregion

        #region *  Enumerations

        /// <summary>
        /// The numbers mirror VoiceAge, so the cast passed to SelectVoiceByHints keeps its meaning.
        /// </summary>
        public enum SpeackerAge
        {
            NotSet = 0,
            Child = 10,
            Teen = 15,
            Adult = 30,
            Senior = 65
        }

        public enum SpeackerGender
        {
            NotSet = 0,
            Male,
            Female,
            Neutral
        }

        /// <summary>
        /// The order mirrors SynthesizerState, so casting the synthesizer's state by number gives
        /// the matching member.
        /// </summary>
        public enum SpeackerState
        {
            Ready,
            Speaking,
            Pause
        }

        #endregion

        #region * IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Handlers are removed before the synthesizer is disposed, so no later
                    // synthesizer event reaches this object.
                    _synthesizer.SpeakCompleted -= _synthesizer_SpeakCompleted;
                    _synthesizer.SpeakProgress -= _synthesizer_SpeakProgress;
                    _synthesizer.SpeakStarted -= _synthesizer_SpeakStarted;
                    _synthesizer.StateChanged -= _synthesizer_StateChanged;
                    _synthesizer.Dispose();

                    _textsToSpeech.Clear();

                    // Settings return to their defaults, except volume, which becomes 0.
                    _culture = Thread.CurrentThread.CurrentCulture;
                    _age = SpeackerAge.Adult;
                    _gender = SpeackerGender.Female;

                    _rate = 0;
                    _volume = 0;
                }

                disposed = true;
            }
        }

        /// <summary>
        /// The finalizer passes false, so only the disposed flag is set.
        /// </summary>
        ~wiz_Speech()
        {
            Dispose(false);
        }

        #endregion
    }
}
