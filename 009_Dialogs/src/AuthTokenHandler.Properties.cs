/*
 * Overrides the base class's properties with getters that load on demand: each getter checks its
 * backing field, calls a loader when the field is unset, and returns whatever the field then
 * holds. Title2 and Subject share LoadConnectionParts, Code2, Label2 and Category2 share
 * LoadAlternateParts, and IsActivated and ActivationDate share LoadCompletionState, so reading one
 * property of a group may fill its siblings too. Weight and Mode are worked out again on every
 * read.
 */
namespace Dialogs
{
    using System;

    public partial class AuthTokenHandler : SessionChannel
    {
        public override string Title2
        {
            get
            {
                // An empty string counts as unset here, so if the loader leaves Reference empty,
                // every read calls LoadConnectionParts again.
                if ((this.Reference == null) || (this.Reference.Length == 0))
                {
                    this.LoadConnectionParts();
                }
                return this.Reference;
            }
        }

        public override string Subject
        {
            get
            {
                if ((this.Location == null) || (this.Location.Length == 0))
                {
                    this.LoadConnectionParts();
                }
                return this.Location;
            }
        }



        public override double? Weight
        {
            get
            {
                double num;
                
                // Nothing is cached: each read calls TryReadDouble and overwrites Rating, which
                // becomes null when the read fails.
                if (this.TryReadDouble(out num))
                {
                    this.Rating = new double?((double) num);
                }
                else
                {
                    this.Rating = null;
                }
                return this.Rating;
            }
            set
            {
            // Assigning null throws InvalidOperationException at value.Value. The setter itself
            // never assigns Rating, and the next get re-reads it anyway.
            this.IsFormattedValid((double) value.Value);
        }
        }

        public override bool? IsEnabled3
        {
            get
            {
                // Only null triggers the load, so a cached false is returned as is, with no
                // further call to ApplyFirstFlag.
                if (!this.IsFeatured.HasValue)
                {
                    this.ApplyFirstFlag();
                }
                return this.IsFeatured;
            }
        }

        public override bool? IsVisible
        {
            get
            {
                if (!this.IsVerified.HasValue)
                {
                    this.ApplySecondFlag();
                }
                return this.IsVerified;
            }
        }


        public override bool? IsRequired2
        {
            get
            {
                if (!this.IsLocked.HasValue)
                {
                    this.ApplyThirdFlag();
                }
                return this.IsLocked;
            }
        }

        public override bool? IsActive2
        {
            get
            {
                if (!this.IsRequired.HasValue)
                {
                    this.ApplyFourthFlag();
                }
                return this.IsRequired;
            }
        }


        public override bool? IsActivated
        {
            get
            {
                // IsActivated and ActivationDate share LoadCompletionState, so reading either one may
                // run the same load.
                if (!this.IsCompleted.HasValue)
                {
                    this.LoadCompletionState();
                }
                return this.IsCompleted;
            }
        }

        public override DateTime? ActivationDate
        {
            get
            {
                if (!this.ExpiresAt.HasValue)
                {
                    this.LoadCompletionState();
                }
                return this.ExpiresAt;
            }
        }




        public override string Code2
        {
            get
            {
                // Unlike Title2, only null triggers the load here, so an empty string is returned
                // without calling LoadAlternateParts.
                if (this.Url == null)
                {
                    this.LoadAlternateParts();
                }
                return this.Url;
            }
        }

        public override string Label2
        {
            get
            {
                if (this.Email == null)
                {
                    this.LoadAlternateParts();
                }
                return this.Email;
            }
        }

        public override string Category2
        {
            get
            {
                if (this.Phone == null)
                {
                    this.LoadAlternateParts();
                }
                return this.Phone;
            }
        }

        public override bool? IsPublished2
        {
            get
            {
                if (!this.IsPublished.HasValue)
                {
                    // The result of ReadFlag is cached, so ReadFlag runs at most once per instance
                    // unless IsPublished is reset elsewhere.
                    this.IsPublished = new bool?(this.ReadFlag());
                }
                return this.IsPublished;
            }
            set
            {
                // The value goes to ReportStatus rather than into IsPublished, and assigning null
                // throws at value.Value.
                this.ReportStatus(value.Value);
            }
        }

        public override FixMode Mode
        {
            get
            {
                // GetSourceKind runs on every read, with no caching.
                return this.GetSourceKind();
            }
        }
    }
}
