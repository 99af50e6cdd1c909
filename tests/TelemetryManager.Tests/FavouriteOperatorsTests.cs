/*
 * Tests the country and operator lists behind the favourite-operator picker. Countries and
 * operators are compared by value: several cases build separate objects with the same id and name
 * and expect them to count as one, while an operator that differs only by id must not match.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using TelemetryManager.Managers;
using TelemetryManager.Models;
using TelemetryManager.ViewModel;
using Xunit;

namespace TelemetryManager.Tests
{
    public class FavouriteOperatorsTests
    {
        private static readonly DomainCountry italy = new DomainCountry { id = 1, name = "Italy" };
        private static readonly DomainCountry france = new DomainCountry { id = 2, name = "France" };
        private static readonly DomainCountry any = new DomainCountry { id = 3, name = "ANY" };

        [Fact]
        public void UsedCountries_GivesEachCountryOnceInFirstSeenOrderWithoutAny()
        {
            // France comes first because the first operator is French. The fourth operator's
            // France is a separate object and must add no second entry, and Op B's country ANY
            // must be left out.
            Domain domain = new Domain
            {
                operators = new List<DomainOperator>
                {
                    new DomainOperator { id = 1, name = "Op A", country = new DomainCountry { id = 2, name = "France" } },
                    new DomainOperator { id = 2, name = "Op B", country = any },
                    new DomainOperator { id = 3, name = "Op C", country = italy },
                    new DomainOperator { id = 4, name = "Op D", country = new DomainCountry { id = 2, name = "France" } },
                }
            };

            Assert.Equal(new[] { "France", "Italy" }, domain.usedCountries.Select(c => c.name));
        }

        [Fact]
        public void SelectedCountry_FillsThePickerWithThatCountrysOperators()
        {
            // The view model's constructor builds WPF-bound managers; the picker needs only the domains.
            MainViewModel viewModel = (MainViewModel)RuntimeHelpers.GetUninitializedObject(typeof(MainViewModel));
            // Only domainsManager is set, so selectedCountry and filtredOperators must work
            // without the rest of the uninitialized view model.
            viewModel.domainsManager = new Domains
            {
                domains = new Domain
                {
                    operators = new List<DomainOperator>
                    {
                        new DomainOperator { id = 1, name = "Op A", country = italy },
                        new DomainOperator { id = 2, name = "Op B", country = france },
                        new DomainOperator { id = 3, name = "Op C", country = new DomainCountry { id = 1, name = "Italy" } },
                    }
                }
            };

            // Operator 3 must match even though its Italy is a different object from the selected
            // one. France's operator 2 must be left out.
            viewModel.selectedCountry = new DomainCountry { id = 1, name = "Italy" };
            Assert.Equal(new[] { 1, 3 }, viewModel.filtredOperators.Select(o => o.id));

            // A null selection must give an empty list rather than every operator.
            viewModel.selectedCountry = null;
            Assert.Empty(viewModel.filtredOperators);
        }

        [Fact]
        public void Favourites_HoldingACopyContainTheOperatorButNotAnother()
        {
            DomainOperator chosen = new DomainOperator { id = 7, name = "Op A", country = italy };
            // The collection holds a copy, so Contains passes only if DomainOperator equality
            // compares values and not references.
            ObservableCollection<DomainOperator> favourites = new ObservableCollection<DomainOperator> { chosen.copyOf() };

            Assert.Contains(chosen, favourites);
            // This operator has the same name and country but id 8 instead of 7, and it must not
            // match.
            Assert.DoesNotContain(new DomainOperator { id = 8, name = "Op A", country = italy }, favourites);
        }
    }
}
