/*
 * A Windows Forms front end that builds or loads a population of agents, trains and evolves it on
 * a background worker, and previews the best agent on timers. Training runs in the worker's DoWork
 * handler. For each generation it plays a series of epochs in an Environment, reports utility
 * statistics to the progress bar, labels and plot, then keeps the best agents and refills the
 * population by breeding and mutating them. The population, Renderer, Environment and
 * TrainingInProgress are static fields shared by the UI thread and the worker. The UI thread calls
 * Renderer.RelinquishContextControl before starting the worker; the worker calls it again when it
 * returns, and the completion handler calls AcquireContextControl. While training, the preview
 * buttons return early, and entering the preview tab builds no new Environment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using ZedGraph;

namespace ALife {
    public partial class MainForm : Form {


        /// <summary>
        /// The agents being trained, plus a Stats record. The record is reset to zero on New and
        /// Load, but progress reports carry their own Stats instances.
        /// </summary>
        private class Population {
            public List<Agent> Agents;

            public Stats Utility = new Stats();
        }

        private class Stats {
            public float Min;
            public float Avg;
            public float Max;
        }

        /// <summary>
        /// These statics are read by the worker thread during training. Entering the preview tab
        /// replaces Environment with a fresh one, but only when no training is running.
        /// </summary>
        private static Population CurrentPopulation = new Population();
        private static Renderer Renderer = null;
        private static Environment Environment = null;

        /// <summary>
        /// Set and cleared only on the UI thread: by btnTrain_Click and by the worker's completion
        /// handler.
        /// </summary>
        private static bool TrainingInProgress = false;

        /// <summary>
        /// At most one of the two drag modes is active, because gfx_MouseDown only starts one when
        /// the other is off.
        /// </summary>
        private bool RotatingCamera = false;
        private bool MovingCamera = false;
        private int LastX, LastY;

        public MainForm() {
            InitializeComponent();
            Renderer = new Renderer(Handle);

            // Initialize the utility plot
            GraphPane pane = zgcUtility.GraphPane;
            pane.Legend.Border.IsVisible = false;
            pane.Title.Text = "";
            pane.XAxis.Title.Text = "Epoch";
            pane.YAxis.Title.Text = "Utility";
            // Curve order matters: ProgressChanged and ClearUtilityPlot address Min, Avg and Max
            // as CurveList indices 0, 1 and 2.
            pane.AddCurve("Min", new PointPairList(), Color.Orange, SymbolType.XCross);
            pane.AddCurve("Avg", new PointPairList(), Color.Green, SymbolType.XCross);
            pane.AddCurve("Max", new PointPairList(), Color.Blue, SymbolType.XCross);
            zgcUtility.AxisChange();
            zgcUtility.Refresh();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            // A cancelled worker still raises RunWorkerCompleted, so the added handler runs
            // whether training stops early or ends normally.
            if(bgwTrainer.IsBusy) {
                // This close waits: the renderer is disposed only after the worker has finished,
                // because the worker still uses it. The handler then calls Close again, and
                // because the worker is no longer busy, that call goes through the else branch,
                // which disposes it.
                e.Cancel = true;
                bgwTrainer.RunWorkerCompleted += delegate {
                    Close();
                };
                bgwTrainer.CancelAsync();
            } else {
                Renderer.Dispose();
            }
        }

        private void btnNew_Click(object sender, EventArgs e) {
            NewDialog dialog = new NewDialog();
            if(dialog.ShowDialog() == DialogResult.OK) {
                // The dialog's decimal values are truncated to int for the agent shape; every new
                // agent gets the same sizes.
                var newAgents = GenerateRandomAgents((int) dialog.udIndividuals.Value, (int) dialog.udSensorSize.Value, (int) dialog.udHiddenSize.Value, (int) dialog.udMemory.Value, (int) dialog.udActionsCount.Value);
                CurrentPopulation.Agents = new List<Agent>(newAgents);
                CurrentPopulation.Utility.Min = 0f;
                CurrentPopulation.Utility.Avg = 0f;
                CurrentPopulation.Utility.Max = 0f;
                SetPopulationLoaded();
            }
        }

        private void btnSave_Click(object sender, EventArgs e) {
            DialogResult result = dlgSave.ShowDialog();
            if(result == DialogResult.OK) {
                // Each agent's text is followed by a "---" line, which btnLoad_Click splits on.
                // The round trip holds only while Serialize output contains no "---" of its own.
                StreamWriter stream = File.CreateText(dlgSave.FileName);
                foreach (var agent in CurrentPopulation.Agents) {
                    stream.Write(agent.Serialize());
                    stream.WriteLine("---");
                }
                stream.Close();
            }
        }

        private void btnLoad_Click(object sender, EventArgs e) {
            DialogResult result = dlgOpen.ShowDialog();
            if(result == DialogResult.OK) {
                StreamReader stream = File.OpenText(dlgOpen.FileName);
                string contents = stream.ReadToEnd();
                stream.Close();

                List<Agent> agents = new List<Agent>();
                // Trimming first and dropping empty entries removes what follows the final
                // separator. For example, "A\n---\nB\n---\n" becomes "A\n---\nB\n---", which
                // splits into "A\n", "\nB\n" and an empty entry that is discarded.
                string[] serializedAgents = contents.Trim().Split(new string[] { "---" }, StringSplitOptions.RemoveEmptyEntries);
                try {
                    foreach(var sAg in serializedAgents)
                        agents.Add(Agent.Deserialize(sAg.Trim()));
                    // A file without agents holds no population to train or run either.
                    if(agents.Count == 0)
                        throw new FormatException();
                } catch(Exception) {
                    // Any deserialization failure, or an empty file, returns here, so the previous
                    // population stays loaded unchanged.
                    MessageBox.Show("The file you selected did not contain valid ALife population data. Population not loaded.", "Loading Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                CurrentPopulation.Agents = new List<Agent>(agents);
                CurrentPopulation.Utility.Min = 0f;
                CurrentPopulation.Utility.Avg = 0f;
                CurrentPopulation.Utility.Max = 0f;
                SetPopulationLoaded();
            }
        }

        /// <summary>
        /// Unlocks the training controls and clears stale statistics and plot points, since they
        /// described whatever population was loaded before.
        /// </summary>
        private void SetPopulationLoaded() {
            btnTrain.Enabled = true;
            grpStats.Enabled = true;
            grpEnvironment.Enabled = true;
            grpEvolution.Enabled = true;
            grpLearning.Enabled = true;
            btnSave.Enabled = true;
            lblStatsSize.Text = CurrentPopulation.Agents.Count.ToString();
            lblStatsMin.Text = "";
            lblStatsAvg.Text = "";
            lblStatsMax.Text = "";
            ClearUtilityPlot();
        }

        private void btnTrain_Click(object sender, EventArgs e) {
            // A second click only requests cancellation. The button stays disabled until the
            // completion handler re-enables it and restores its text.
            if(TrainingInProgress) {
                bgwTrainer.CancelAsync();
                btnTrain.Text = "Stopping...";
                btnTrain.Enabled = false;
            } else {
                grpEnvironment.Enabled = false;
                grpEvolution.Enabled = false;
                grpLearning.Enabled = false;

                btnNew.Enabled = false;
                btnSave.Enabled = false;
                btnLoad.Enabled = false;

                pbTraining.Enabled = true;
                pbTraining.Value = 0;
                btnTrain.Text = "Stop";
                ClearUtilityPlot();

                // The context is given up before the worker starts, because the worker's
                // Environment is built with this Renderer.
                Renderer.RelinquishContextControl();
                bgwTrainer.RunWorkerAsync();
                // Setting the flag after RunWorkerAsync is fine: both happen on the UI thread, so
                // no UI event can run between them.
                TrainingInProgress = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns, whether it finished or was cancelled; the
        /// progress bar is set to 100 in both cases.
        /// </summary>
        private void bgwTrainer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            grpEnvironment.Enabled = true;
            grpEvolution.Enabled = true;
            grpLearning.Enabled = true;

            btnNew.Enabled = true;
            btnSave.Enabled = true;
            btnLoad.Enabled = true;

            btnTrain.Enabled = true;

            pbTraining.Enabled = false;
            btnTrain.Text = "Train";
            pbTraining.Value = 100;

            TrainingInProgress = false;

            // Pairs with the RelinquishContextControl call that DoWork makes on both of its exit
            // paths.
            Renderer.AcquireContextControl();
        }

        private void bgwTrainer_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // UserState is the Stats object built by GetUtilityStats in the worker.
            Stats userState = (Stats) e.UserState;

            pbTraining.Value = e.ProgressPercentage;
            lblStatsMin.Text = userState.Min.ToString();
            lblStatsAvg.Text = userState.Avg.ToString();
            lblStatsMax.Text = userState.Max.ToString();

            GraphPane pane = zgcUtility.GraphPane;
            // The x value is the curve's current point count, so reports are numbered 0, 1, 2 and
            // so on. Each generation's extra epoch -1 gets a point too.
            pane.CurveList[0].AddPoint(pane.CurveList[0].NPts, userState.Min);
            pane.CurveList[1].AddPoint(pane.CurveList[1].NPts, userState.Avg);
            pane.CurveList[2].AddPoint(pane.CurveList[2].NPts, userState.Max);
            zgcUtility.AxisChange();
            zgcUtility.Refresh();
        }

        private void bgwTrainer_DoWork(object sender, DoWorkEventArgs e) {
            // The first agent's action count sizes the environment. Load rejects files with no
            // agents.
            int actionsCount = CurrentPopulation.Agents.First().ActionsCount;
            Environment = new Environment(Renderer, (int)udEnvironmentSize.Value, actionsCount);
            Environment.Repopulate(CurrentPopulation.Agents);

            for(int generation = 0; generation < (int)udEvolutionGenerations.Value; generation++) {
                // Epoch -1 is an extra epoch per generation: its steps run with learning off
                // (Step(false)), while epochs 0 and up learn. A fresh map is generated for every
                // epoch.
                for(int epoch = -1; epoch < (int)udLearningEpochs.Value; epoch++) {
                    Environment.RecreateMap((float)udEnvironmentDensity.Value,
                                            (float)udEnvironmentObstacle.Value,
                                            (float)udEnvironmentSmallFood.Value,
                                            (float)udEnvironmentLargeFood.Value,
                                            (float)udEnvironmentTrap.Value);

                    // Linear decay clamped at zero. With rate 1.0 and decay 0.05, epoch -1 gets
                    // 1.05, epoch 0 gets 1.0, epoch 10 gets 0.5, and from epoch 20 on the rate is
                    // 0.
                    float learningRate = (float) (udLearningRate.Value - udLearningDecay.Value * epoch);
                    if(learningRate < 0)
                        learningRate = 0;
                    foreach(var agent in Environment.GetPopulation())
                        agent.LearningRate = learningRate;

                    for(int step = 0; step < udLearningSteps.Value; step++) {
                        Environment.Step(epoch >= 0);
                        // Cancellation is checked after every step. Returning here skips breeding,
                        // so CurrentPopulation keeps the current generation's agents, already
                        // changed by any learning done so far.
                        if(bgwTrainer.CancellationPending) {
                            Renderer.RelinquishContextControl();
                            return;
                        }
                    }

                    // With 10 generations of 10 epochs, generation 2 at epoch -1 gives 2.0, which
                    // reports 20%. Its epoch 9 gives 3.0, which reports 30%. The last epoch of
                    // generation 9 reaches 100%.
                    float totalEpochsPast = generation + ((epoch+1) / (float) udLearningEpochs.Value);
                    float epochProgress = totalEpochsPast / (float) udEvolutionGenerations.Value;
                    bgwTrainer.ReportProgress((int) Math.Round(epochProgress * 100), GetUtilityStats());
                }

                // Pruning and breeding method
                if(generation != (int) udEvolutionGenerations.Value - 1) {
                    // Sorted best first using the utilities the Environment holds from the last
                    // epoch's steps.
                    CurrentPopulation.Agents.Sort(CompareAgentsByUtility);
                    // Ceiling keeps at least one survivor whenever the rate is above zero, and Max
                    // keeps one at zero, as the rest are bred from the survivors. With 20
                    // agents and 0.5, there are 10 survivors and 10 to reproduce. Then round(10 *
                    // 0.5) = 5 are bred and 5 are mutated.
                    int survivalCount = Math.Max(1, (int) Math.Ceiling(CurrentPopulation.Agents.Count * udEvolutionSurvival.Value));
                    int reproduceCount = CurrentPopulation.Agents.Count - survivalCount;
                    int breedCount = (int) Math.Round(reproduceCount * udEvolutionMatingRatio.Value);
                    int mutateCount = reproduceCount - breedCount;

                    List<Agent> nextPopulation = new List<Agent>(CurrentPopulation.Agents.Count);
                    // Survival
                    for(int i=0; i<survivalCount; i++)
                        nextPopulation.Add(CurrentPopulation.Agents[i]);
                    // Mating
                    for(int i=0; i<breedCount; i++) {
                        // The mother and father are different objects whenever there are two to
                        // choose from; a lone survivor is its own first mate.
                        Agent mother = GlobalRandom.Choose(nextPopulation);
                        Agent father;
                        do {
                            father = GlobalRandom.Choose(nextPopulation);
                        } while(mother == father && nextPopulation.Count > 1);

                        // Offspring are added to nextPopulation right away, so later parents, and
                        // the agents picked for mutation, can be newly bred children as well as
                        // survivors.
                        nextPopulation.Add(Agent.GetOffspring(mother, father));
                    }
                    // Mutation
                    for(int i=0; i<mutateCount; i++) {
                        Agent randomAgent = GlobalRandom.Choose(nextPopulation);
                        nextPopulation.Add(randomAgent.GetMutatedClone((float)udEvolutionCoverage.Value, (float)udEvolutionStrength.Value));
                    }
                    // The new generation replaces the old one before its sensors and actions grow.
                    CurrentPopulation.Agents = nextPopulation;
                    Environment.Repopulate(nextPopulation);

                    // Increase sensor resolution?
                    if(udEvolutionSensor.Value > 0 && (generation+1) % (int) udEvolutionSensor.Value == 0) {
                        foreach(var agent in CurrentPopulation.Agents)
                            agent.DoubleSensorResolution();
                    }
                    // Increase action count?
                    if(udEvolutionAction.Value > 0 && (generation+1) % (int) udEvolutionAction.Value == 0 && Environment.ActionsCount < Environment.MaxActions)
                        Environment.ActionsCount++;
                }
            }
            // Normal completion gives up the context the same way the cancellation path does.
            Renderer.RelinquishContextControl();
        }

        private void tabPreview_Enter(object sender, EventArgs e) {
            // A fresh Environment is built from the current settings each time the tab is entered.
            // While training, or with no agents, nothing is built and the render timer stays off.
            if(!TrainingInProgress && CurrentPopulation != null && CurrentPopulation.Agents != null && CurrentPopulation.Agents.Count > 0) {
                Environment = new Environment(Renderer, (int) udEnvironmentSize.Value, CurrentPopulation.Agents.First().ActionsCount);
                Environment.Repopulate(CurrentPopulation.Agents);
                Environment.RecreateMap((float)udEnvironmentDensity.Value,
                                        (float)udEnvironmentObstacle.Value,
                                        (float)udEnvironmentSmallFood.Value,
                                        (float)udEnvironmentLargeFood.Value,
                                        (float)udEnvironmentTrap.Value);
                // Focus lets gfxOverview receive the mouse wheel events that drive zooming.
                gfxOverview.Focus();
                tmrRender.Enabled = true;
            }
        }

        private void tabPreview_Leave(object sender, EventArgs e) {
            // Leaving the tab stops both timers; btnStop_Click also resets the Start, Step and
            // Stop buttons.
            btnStop_Click(sender, e);
            tmrRender.Enabled = false;
        }

        private void btnStep_Click(object sender, EventArgs e) {
            // While training, Environment is the worker's, and so is the rendering context.
            if(Environment == null || TrainingInProgress)
                return;
            Environment.Step(chkAgentLearning.Checked);
        }

        private void btnStart_Click(object sender, EventArgs e) {
            // The simulation timer's interval is not set, so it uses the WinForms default of 100
            // ms. Each tick performs one btnStep_Click.
            tmrSimulate.Enabled = true;
            btnStart.Enabled = false;
            btnStep.Enabled = false;
            btnStop.Enabled = true;
        }

        private void btnStop_Click(object sender, EventArgs e) {
            tmrSimulate.Enabled = false;
            btnStart.Enabled = true;
            btnStep.Enabled = true;
            btnStop.Enabled = false;
        }

        private void btnRegen_Click(object sender, EventArgs e) {
            if(Environment == null || TrainingInProgress)
                return;
            Environment.RecreateMap((float)udEnvironmentDensity.Value, (float)udEnvironmentObstacle.Value, (float)udEnvironmentSmallFood.Value, (float)udEnvironmentLargeFood.Value, (float)udEnvironmentTrap.Value);
        }

        private void tmrRender_Tick(object sender, EventArgs e) {
            // Finds the agent with the highest utility; on ties, the earliest agent in the
            // population order wins.
            Agent mostUtile = Environment.GetPopulation().First();
            float utility = float.NegativeInfinity;
            foreach(var agent in Environment.GetPopulation()) {
                float agentUtility = Environment.GetUtility(agent);
                if(agentUtility > utility) {
                    utility = agentUtility;
                    mostUtile = agent;
                }
            }

            Renderer.RenderOverview(Environment.Map, gfxOverview, mostUtile);
            if(chkAgentViewport.Checked) {
                Bitmap viewport = Renderer.RenderAgentViewport(Environment.Map, mostUtile);
                // Viewports of sensor size 64 or less are enlarged into blocky pixels by
                // DrawViewport. Larger ones are shown as returned and disposed when replaced.
                if(mostUtile.SensorSize <= 64) {
                    DrawViewport(viewport);
                    viewport.Dispose();
                } else {
                    // Disposing the old Image after the new one is assigned frees it without
                    // leaving the box pointing at a disposed bitmap. A null old image is allowed
                    // by using.
                    using(picAgentview.Image)
                        picAgentview.Image = viewport;
                    picAgentview.Refresh();
                }
            }
        }

        private void tmrSimulate_Tick(object sender, EventArgs e) {
            btnStep_Click(sender, e);
        }

        private void gfx_Wheel(object sender, MouseEventArgs e) {
            // A standard wheel notch has a Delta of 120, so scrolling up zooms by -1.2 and
            // scrolling down by 1.2.
            Renderer.Zoom(-e.Delta / 100.0f);
        }

        private void gfx_MouseDown(object sender, MouseEventArgs e) {
            // Right-drag rotates and left-drag moves; pressing the other button during a drag is
            // ignored.
            if(!MovingCamera && e.Button == MouseButtons.Right) {
                RotatingCamera = true;
                LastX = e.X;
                LastY = e.Y;
            } else if(!RotatingCamera && e.Button == MouseButtons.Left) {
                MovingCamera = true;
                LastX = e.X;
                LastY = e.Y;
            }
        }

        private void gfx_MouseUp(object sender, MouseEventArgs e) {
            // Releasing either button ends whichever drag mode is active.
            if(e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {
                RotatingCamera = false;
                MovingCamera = false;
            }
        }

        private void gfx_MouseMove(object sender, MouseEventArgs e) {
            if(RotatingCamera) {
                float deltaX = e.X - LastX;
                float deltaY = e.Y - LastY;
                LastX = e.X;
                LastY = e.Y;
                // Horizontal motion rotates the camera; vertical motion is passed as the second
                // MoveCamera argument, both at a third of the pixel distance.
                Renderer.RotateCamera(deltaX / 3.0f);
                Renderer.MoveCamera(0, deltaY / 3.0f, 0);
            } else if(MovingCamera) {
                float deltaX = e.X - LastX;
                float deltaY = e.Y - LastY;
                LastX = e.X;
                LastY = e.Y;
                // Dragging 10 pixels right and 5 down calls MoveCamera(1, 0, -2).
                Renderer.MoveCamera(deltaY / 5.0f, 0, -deltaX / 5.0f);
            }
        }

        /// <summary>
        /// Utilities are summed over each epoch's steps, so all three figures are divided by the
        /// step count to give per-step values. For example, 50 over 200 steps reports 0.25.
        /// </summary>
        private Stats GetUtilityStats() {
            Stats stats = new Stats();
            stats.Min = float.PositiveInfinity;
            stats.Max = float.NegativeInfinity;
            float sum = 0;
            foreach(var agent in CurrentPopulation.Agents) {
                var utility = Environment.GetUtility(agent);
                if(utility < stats.Min)
                    stats.Min = utility;
                if(utility > stats.Max)
                    stats.Max = utility;
                sum += utility;
            }
            stats.Avg = sum / CurrentPopulation.Agents.Count;

            stats.Min /= (float) udLearningSteps.Value;
            stats.Avg /= (float) udLearningSteps.Value;
            stats.Max /= (float) udLearningSteps.Value;
            return stats;
        }

        private void DrawViewport(Bitmap viewport) {
            Bitmap final = new Bitmap(picAgentview.Width, picAgentview.Height);
            // Integer division sets the block size. A 16-pixel-wide viewport gives 26-pixel blocks
            // covering 416 of the 430 pixels, and the remaining margin stays unpainted.
            int dotW = picAgentview.Width / viewport.Width;
            int dotH = picAgentview.Height / viewport.Height;
            using(Graphics gfx = Graphics.FromImage(final)) {
                for(int x = 0; x < viewport.Width; x++) {
                    for(int y = 0; y < viewport.Height; y++) {
                        // One filled rectangle per source pixel, which enlarges the image by
                        // nearest-neighbour scaling without smoothing.
                        using(SolidBrush brush = new SolidBrush(viewport.GetPixel(x, y)))
                            gfx.FillRectangle(brush, x * dotW, y * dotH, dotW, dotH);
                    }
                }
            }
            // The image shown before is disposed once the new one has taken its place.
            using(picAgentview.Image)
                picAgentview.Image = final;
            picAgentview.Refresh();
        }

        /// <summary>
        /// Only the points are removed; the three curves stay, so their CurveList indices stay
        /// valid.
        /// </summary>
        private void ClearUtilityPlot() {
            GraphPane pane = zgcUtility.GraphPane;
            pane.CurveList[0].Clear();
            pane.CurveList[1].Clear();
            pane.CurveList[2].Clear();
            zgcUtility.AxisChange();
            zgcUtility.Refresh();
        }

        private int CompareAgentsByUtility(Agent a, Agent b) {
            float ua = Environment.GetUtility(a);
            float ub = Environment.GetUtility(b);
            // Sorts in descending order of utility. With ua = 3 and ub = 5 the result is 1, so a
            // is placed after b.
            return Math.Sign(ub - ua);
        }

        private static IEnumerable<Agent> GenerateRandomAgents(int count,
                                                               int sensor_resolution,
                                                               int hidden_layer_size,
                                                               int memory_capacity,
                                                               int actions_count) {
            Agent[] agents = new Agent[count];
            for(int i=0; i<count; i++) {
                // The initial learning rate of 1.0 is replaced in every training epoch by the rate
                // computed in bgwTrainer_DoWork.
                agents[i] = new Agent(sensor_resolution, hidden_layer_size, memory_capacity, 1.0f, actions_count);
            }
            return agents;
        }
    }
}
